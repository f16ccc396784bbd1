/*
 * Shows a running mm:ss:fff clock while a run is active and offers helpers that turn seconds into
 * that text or into milliseconds. Only one static instance is kept; any other copy destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimeScript : MonoBehaviour
{
    public Text timeText;

    private float timer;
    private float minute;
    private float second;
    private float milisecond;

    private string timerFormat;

    public static TimeScript instance;

    /// <summary>
    /// Seconds part only (0 to 59), not the total elapsed time.
    /// </summary>
    public float Second
    {
        get { return second; }
    }

    public float Timer
    {
        get { return timer; }
    }

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        minute = 0;
        second = 0;
        milisecond = 0;

        timerFormat = string.Format("{0:00}" + ":" + "{1:00}" + ":" + "{2:000}", minute, second, milisecond);

        timeText.text = timerFormat;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerMovement.startRun && PlayerMovement.gameOver == 1)
        {
            // Counts from scene load, not from the start of the run. Example: 75.4321 s gives
            // minute 1, second 15 and millisecond 432, shown as 01:15:432.
            timer = Time.timeSinceLevelLoad;
            minute = Mathf.FloorToInt(timer / 60F);
            second = Mathf.FloorToInt(timer % 60F);
            milisecond = Mathf.FloorToInt(timer * 1000) % 1000;

            timerFormat = string.Format("{0:00}" + ":" + "{1:00}" + ":" + "{2:000}", minute, second, milisecond);

            timeText.text = timerFormat;
        }
    }

    public string SurviveTimeText()
    {
        return timerFormat;
    }

    public double calcSurviveTime()
    {
        // Rebuilt from the truncated parts, so 75.4321 s returns 75.432.
        return ((minute * 60d) + second + (milisecond * 0.001));
    }

    public double secondsToMilliseconds(double second)
    {
        return TimeSpan.FromSeconds(second).TotalMilliseconds;
    }

    public string secondToStringFormat(double second)
    {
        TimeSpan time = TimeSpan.FromSeconds(second);
        // TimeSpan.Minutes runs only from 0 to 59, so an hour or more loses its hours, unlike the
        // Update clock.
        return string.Format("{0:00}" + ":" + "{1:00}" + ":" + "{2:000}", time.Minutes, time.Seconds, time.Milliseconds);
    }
}
