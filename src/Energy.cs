using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts full at the limit bought in the shop and takes 1 each time the run's second changes; the
/// bar shows currentEnergy / limit.
/// </summary>
public class Energy
{
    public static float currentEnergy;
    public static Image bar;

    float limit;
    float currentTime;
    float oldTime;

    public Energy(float limit)
    {
        this.limit = limit;
        currentEnergy = limit;
        bar = GameObject.Find("Canvas/GameUI/EnergyBar").GetComponent<Image>();
    }

    public float CurrentTime
    {
        get { return currentTime; }
        set { currentTime = value; }
    }

    public void EnergyFunc()
    {
        if (currentTime != oldTime)
        {
            oldTime = currentTime;
            currentEnergy = Mathf.Max(currentEnergy - 1f, 0f);
        }

        bar.fillAmount = currentEnergy / limit;
    }

    public void updateEnergy(float amount)
    {
        currentEnergy = Mathf.Min(currentEnergy + amount, limit);
    }
}
