using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows elapsed time since StartTime as minutes:seconds. While not running it shows a fixed 3:0.
/// </summary>
public class Timer : MonoBehaviour
{
    public static Timer instance;
    bool gameStart;
    float t;
    string minutes;
    string seconds;

    public Text timerText;

    private float startTime;

    void Awake() 
    {   
        if (instance != null) 
        {
            return;
        }

        instance = this;
    }    
    void Start()
    {
        gameStart = false;
    }

    void Update()
    {
        if (t < 0)
            t = 0;

        if (gameStart)
        {
            // Time.time stops while timeScale is 0, so a paused game does not add to the clock.
            t = Time.time - startTime;
            if(PerformanceManager.nightmareModeOn)
            {
                // In nightmare mode the clock holds at 120, for example 125 s elapsed shows 2:0.
                // The 180 second stop below is then never reached.
                if(t > 120)
                {
                    t = 120;
                }
            }

            // Your timer string
            minutes = ((int)t / 60).ToString();
            // Seconds are not zero-padded: 65 s shows as 1:5.
            seconds = ((int)t % 60).ToString();

            // Assign the format to your UI Text element
            timerText.text = minutes + ":" + seconds;
            // After 180 seconds counting stops and the next frame shows the fixed idle text.
            if(t >= 180f)
            {
                gameStart=false;
            }
        }
        else if(!gameStart)
        {
            // This local t hides the field and does not change the elapsed time. 180 formats as 3
            // and 0, giving 3:0.
            float t = 180f;

            // Your timer string
            string minutes = ((int)t / 60).ToString();
            string seconds = (t % 60).ToString("f0");

            // Assign the format to your UI Text element
            timerText.text = minutes + ":" + seconds;
        }
    }
    /// <summary>
    /// Calling this again restarts the count from zero.
    /// </summary>
    public void StartTime()
    {
        gameStart=true;
        startTime = Time.time;
    }

    public void InitializeTimer()
    {
        StartCoroutine(InitializeTimerCoroutine());
    }
    IEnumerator InitializeTimerCoroutine()
    {
        // To initialize the timer, this coroutine changes startTime twice.
        // Initial changing is for resetting.
        // After changing t since startTime, changing startTime is for initializing startTime.

        startTime = t;
        yield return new WaitForSeconds(0.1f);
        startTime = Time.time;
    }
}
