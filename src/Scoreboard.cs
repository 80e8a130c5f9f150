/*
 * Runs the match clock and fills the scoreboard text. Start sets team names from the stored team
 * indexes and may set a starting time. Update counts seconds down, borrows a minute when they go
 * negative and stops at zero by clearing MatchContinues.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scoreboard : MonoBehaviour
{
    public Text Team1Name;
    public Text Team2Name;


    public Text Team1Score;
    public Text Team2Score;

    public Text Timer;

    public float seconds, minutes;

    public bool MatchContinues;


    void Start()
    {
        MatchContinues = true;

        // A MatchTime of 5 starts the clock at 0:12; any other value keeps the fields' current
        // values.
        if (PlayerPrefs.GetInt("MatchTime")==5)
        {
            minutes = 0;
            seconds = 12;
        }

        // Team indexes 0 and 1 map to the two name codes; any other index leaves the text
        // unchanged.
        if (PlayerPrefs.GetInt("Team1") == 0)
        {
            Team1Name.text = "RLD";
        }
        if (PlayerPrefs.GetInt("Team1") == 1)
        {
            Team1Name.text = "FBK";
        }


        if (PlayerPrefs.GetInt("Team2") == 0)
        {
            Team2Name.text = "RLD";
        }
        if (PlayerPrefs.GetInt("Team2") == 1)
        {
            Team2Name.text = "FBK";
        }


    }
    

    void Update()
    {
        if (MatchContinues == true)
        {
            seconds -= Time.deltaTime;
            // Borrowing a minute: at 1:00, subtracting 0.02 gives 59.98 seconds and 0 minutes.
            if (seconds < 0f)
            {
                seconds += 60;
                minutes--;
            }

            if (minutes < 0f)
            {
                
                
                // Once minutes go negative, the clock is pinned at 00:00 and the countdown stops.
                MatchContinues = false;
                
                

                seconds = 0;
                minutes = 0;

            }
        }
        
        
        

                // Seconds are floored, so 12.7 shows as 12; the text keeps updating after the
                // match ends.
                Timer.text = minutes.ToString("00") + ":" + Mathf.Floor(seconds).ToString("00");
    }
}
