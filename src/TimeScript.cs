using System;
using UnityEngine;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour {

    // Seconds left; set before timerBg is shown.
    public float TimerVal;

    /// <summary>
    /// Counts down in game time while timerBg is shown, shows the time left on its text and fails
    /// the level when it runs out.
    /// </summary>
    void Update()
    {
        if (TimerVal > 0)
        {
            TimerVal = Math.Max(0, TimerVal - Time.deltaTime);
            int seconds = (int)Math.Ceiling(TimerVal);
            GetComponent<Text>().text = seconds / 60 + ":" + (seconds % 60).ToString("00");
            if (TimerVal == 0)
            {
                Gameplay_Script_Handler.gsh.level_fail_dailoug();
            }
        }
    }
}
