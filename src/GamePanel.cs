using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the run statistics that PlayerItemsScript loads and saves, and opens the game-over panel
/// with this run's time and the best time.
/// </summary>
public class GamePanel : MonoBehaviour
{
    public static GamePanel instance;

    public GameObject gameOverPanel;
    public Text surviveTimeText;
    public Text bestTimeText;
    public Text numberOfRunText;

    private double bestSurviveTime;
    private int killedZombieData;
    private int numberOfRunData;

    private void Awake()
    {
        instance = this;
    }

    public double BestSurviveTime
    {
        get { return bestSurviveTime; }
        set { bestSurviveTime = value; }
    }

    public int KilledZombieData
    {
        get { return killedZombieData; }
        set { killedZombieData = value; }
    }

    public int NumberOfRunData
    {
        get { return numberOfRunData; }
        set { numberOfRunData = value; }
    }

    /// <summary>
    /// Counts the run, keeps its time as the best when it beats it, saves, and reports the time in
    /// milliseconds to the leaderboard.
    /// </summary>
    public void GameOverPanelFunc()
    {
        gameOverPanel.SetActive(true);
        numberOfRunData++;

        double surviveTime = TimeScript.instance.calcSurviveTime();
        if (surviveTime > bestSurviveTime)
        {
            bestSurviveTime = surviveTime;
        }

        surviveTimeText.text = TimeScript.instance.SurviveTimeText();
        bestTimeText.text = TimeScript.instance.secondToStringFormat(bestSurviveTime);
        numberOfRunText.text = numberOfRunData.ToString();

        PlayerItemsScript.instance.updateData();

        PlayGamesServiceScript.addScoreToLeaderboard(GPGSIds.leaderboard_zombie_runner_leaderboard, (long)TimeScript.instance.secondsToMilliseconds(surviveTime));
    }

    public void retryButtonFunc()
    {
        SceneManager.LoadScene(1);
    }

    public void menuButtonFunc()
    {
        SceneManager.LoadScene(0);
    }
}
