using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the teams and stadium from player preferences, runs the kickoff countdown and match
/// clock, moves the camera between menu points and handles the menu buttons.
/// </summary>
public class GameControl : MonoBehaviour
{

    //------------------Characters------------------//

    public int ExorTour;
    private GameObject Player1;//Player1 Body
    private GameObject Player2;//Player2 Body
    private GameObject Keeper1;//Keeper1 Body
    private GameObject Keeper2;//Keeper2 Body
    private GameObject Ball;//Ball             
    public GameObject MainCamera;//Main Camera

    public GameObject Player1Character;//Player1 Character
    public GameObject Player2Character;//Player2 Character
    public GameObject Keeper1Character;//Keeper1 Character
    public GameObject Keeper2Character;//Keeper2 Character

    //------------------Characters------------------//

    public float Player1toPlayer2Distance;

    public float Player1toBallDistance;

    public float Player2toBallDistance;

    //-----------------Aim Control------------------//

    public Transform BallEmpty1;////Player 1 ball distance control
    public Transform BallEmpty2;//Player 2 ball distance control
    public Transform Selected;//Selecting player
    private Transform CameraTarget;//Point the camera moves toward
    public Transform[] CameraPoints;//Camera movement settings

    //-----------------Aim Control------------------//

    //-----------------TIMER CONTROLLER------------------//

    public bool MatchStart; //Match start control
    public float MatchTimer;//Match Timer
    public float GoalTimer;//Goal timer
    public GameObject TouchControl;//Touch button active in tour
    public GameObject ScoreboardTextMenu;//Scoreboard Text in Menu

    public Text Team1Name;
    public Text Team2Name;
    public Text Team1ScoreText;
    public Text Team2ScoreText;
    public Text Timer;//Match timer text

    public float seconds;
    public float minutes;
    public float MenuTimer;

    public bool TimerControl;//When the game starts, get out of the menu
    //-----------------Timer Controls------------------//

    public GameObject PauseMenu;//Pause settings
    public GameObject EndMenu;//End-of-match settings
    public GameObject TourWinMenu;//In case of winning in tournament mode
    public GameObject TourLoseMenu;// If you lose the tournament mode
    public GameObject TourCupWinMenu;// In case of winning in tournament mode

    public AudioClip CrowdSound;

    //-------------------Team Goal Control-------------------------//


    public int Team1Score;
    public int Team2Score;
    public int TourTeam2;
    public int TourTeam3;
    public int TourTeam4;

    //-------------------Team Goal Control-------------------------//


    void Awake()
    {
        // The three tournament opponents are read as team numbers that match the Team1 and Team2
        // indexes below.
        TourTeam2 = PlayerPrefs.GetInt("TourTeam2");
        TourTeam3 = PlayerPrefs.GetInt("TourTeam3");
        TourTeam4 = PlayerPrefs.GetInt("TourTeam4");


        ExorTour = PlayerPrefs.GetInt("ExorTour");
        Ball = GameObject.Find("Ball");
        
        Player1 = GameObject.Find("Player1");//Search Player1
        Keeper1 = GameObject.Find("Keeper1");
        Player2 = GameObject.Find("Player2");//Serach Player2

        Keeper2 = GameObject.Find("Keeper2");
        // These lookups rely on the child order: child 0 is the ball marker and child 1 is the aim
        // marker.
        BallEmpty1 = Player1.transform.GetChild(0);//Player1 Ball Empty Object open
        BallEmpty2 = Player2.transform.GetChild(0);//Player2 Ball Empty Object open
        Selected = Player1.transform.GetChild(1);//Player 1 Actively Indicate the way by transporting it
        // MatchTime is read as whole minutes and the clock counts down from minutes:00.
        minutes = PlayerPrefs.GetInt("MatchTime");
        seconds = 0f;//Second timer time open
        MenuTimer = 1.5f;//Menu'ye  gitme

        // Team indexes 0 to 9 each load a prefab pair named with the suffix -P for the player and
        // -G for the keeper. Any other index leaves the character null, and the parenting below
        // then throws.
        if (PlayerPrefs.GetInt("Team1") == 0)
        {

            Player1Character = Instantiate(Resources.Load("RLD-P"), Player1.transform.position, Player1.transform.rotation) as GameObject;
            Keeper1Character = Instantiate(Resources.Load("RLD-G"), Keeper1.transform.position, Keeper1.transform.rotation) as GameObject;
            Team1Name.text = "RLD";

        }
        if (PlayerPrefs.GetInt("Team1") == 1)
        {

            Player1Character = Instantiate(Resources.Load("FNC-P"), Player1.transform.position, Player1.transform.rotation) as GameObject;
            Keeper1Character = Instantiate(Resources.Load("FNC-G"), Keeper1.transform.position, Keeper1.transform.rotation) as GameObject;
            Team1Name.text = "FNC";

        }
        if (PlayerPrefs.GetInt("Team1") == 2)
        {

            Player1Character = Instantiate(Resources.Load("GSK-P"), Player1.transform.position, Player1.transform.rotation) as GameObject;
            Keeper1Character = Instantiate(Resources.Load("GSK-G"), Keeper1.transform.position, Keeper1.transform.rotation) as GameObject;
            Team1Name.text = "GSK";

        }
        if (PlayerPrefs.GetInt("Team1") == 3)
        {

            Player1Character = Instantiate(Resources.Load("BLN-P"), Player1.transform.position, Player1.transform.rotation) as GameObject;
            Keeper1Character = Instantiate(Resources.Load("BLN-G"), Keeper1.transform.position, Keeper1.transform.rotation) as GameObject;
            Team1Name.text = "BLN";

        }
        if (PlayerPrefs.GetInt("Team1") == 4)
        {

            Player1Character = Instantiate(Resources.Load("BTS-P"), Player1.transform.position, Player1.transform.rotation) as GameObject;
            Keeper1Character = Instantiate(Resources.Load("BTS-G"), Keeper1.transform.position, Keeper1.transform.rotation) as GameObject;
            Team1Name.text = "BTS";

        }
        if (PlayerPrefs.GetInt("Team1") == 5)
        {

            Player1Character = Instantiate(Resources.Load("PRM-P"), Player1.transform.position, Player1.transform.rotation) as GameObject;
            Keeper1Character = Instantiate(Resources.Load("PRM-G"), Keeper1.transform.position, Keeper1.transform.rotation) as GameObject;
            Team1Name.text = "PRM";

        }
        if (PlayerPrefs.GetInt("Team1") == 6)
        {

            Player1Character = Instantiate(Resources.Load("BYH-P"), Player1.transform.position, Player1.transform.rotation) as GameObject;
            Keeper1Character = Instantiate(Resources.Load("BYH-G"), Keeper1.transform.position, Keeper1.transform.rotation) as GameObject;
            Team1Name.text = "BYH";

        }
        if (PlayerPrefs.GetInt("Team1") == 7)
        {

            Player1Character = Instantiate(Resources.Load("MED-P"), Player1.transform.position, Player1.transform.rotation) as GameObject;
            Keeper1Character = Instantiate(Resources.Load("MED-G"), Keeper1.transform.position, Keeper1.transform.rotation) as GameObject;
            Team1Name.text = "MED";

        }
        if (PlayerPrefs.GetInt("Team1") == 8)
        {

            Player1Character = Instantiate(Resources.Load("CEA-P"), Player1.transform.position, Player1.transform.rotation) as GameObject;
            Keeper1Character = Instantiate(Resources.Load("CEA-G"), Keeper1.transform.position, Keeper1.transform.rotation) as GameObject;
            Team1Name.text = "CEA";

        }
        if (PlayerPrefs.GetInt("Team1") == 9)
        {

            Player1Character = Instantiate(Resources.Load("ANL-P"), Player1.transform.position, Player1.transform.rotation) as GameObject;
            Keeper1Character = Instantiate(Resources.Load("ANL-G"), Keeper1.transform.position, Keeper1.transform.rotation) as GameObject;
            Team1Name.text = "ANL";

        }

        if (PlayerPrefs.GetInt("Team2") == 0)
        {

            Player2Character = Instantiate(Resources.Load("RLD-P"), Player2.transform.position, Player2.transform.rotation) as GameObject;
            Keeper2Character = Instantiate(Resources.Load("RLD-G"), Keeper2.transform.position, Keeper2.transform.rotation) as GameObject;
            Team2Name.text = "RLD";

        }
        if (PlayerPrefs.GetInt("Team2") == 1)
        {

            Player2Character = Instantiate(Resources.Load("FNC-P"), Player2.transform.position, Player2.transform.rotation) as GameObject;
            Keeper2Character = Instantiate(Resources.Load("FNC-G"), Keeper2.transform.position, Keeper2.transform.rotation) as GameObject;
            Team2Name.text = "FNC";

        }
        if (PlayerPrefs.GetInt("Team2") == 2)
        {

            Player2Character = Instantiate(Resources.Load("GSK-P"), Player2.transform.position, Player2.transform.rotation) as GameObject;
            Keeper2Character = Instantiate(Resources.Load("GSK-G"), Keeper2.transform.position, Keeper2.transform.rotation) as GameObject;
            Team2Name.text = "GSK";

        }
        if (PlayerPrefs.GetInt("Team2") == 3)
        {

            Player2Character = Instantiate(Resources.Load("BLN-P"), Player2.transform.position, Player2.transform.rotation) as GameObject;
            Keeper2Character = Instantiate(Resources.Load("BLN-G"), Keeper2.transform.position, Keeper2.transform.rotation) as GameObject;
            Team2Name.text = "BLN";

        }
        if (PlayerPrefs.GetInt("Team2") == 4)
        {

            Player2Character = Instantiate(Resources.Load("BTS-P"), Player2.transform.position, Player2.transform.rotation) as GameObject;
            Keeper2Character = Instantiate(Resources.Load("BTS-G"), Keeper2.transform.position, Keeper2.transform.rotation) as GameObject;
            Team2Name.text = "BTS";

        }
        if (PlayerPrefs.GetInt("Team2") == 5)
        {

            Player2Character = Instantiate(Resources.Load("PRM-P"), Player2.transform.position, Player2.transform.rotation) as GameObject;
            Keeper2Character = Instantiate(Resources.Load("PRM-G"), Keeper2.transform.position, Keeper2.transform.rotation) as GameObject;
            Team2Name.text = "PRM";

        }
        if (PlayerPrefs.GetInt("Team2") == 6)
        {

            Player2Character = Instantiate(Resources.Load("BYH-P"), Player2.transform.position, Player2.transform.rotation) as GameObject;
            Keeper2Character = Instantiate(Resources.Load("BYH-G"), Keeper2.transform.position, Keeper2.transform.rotation) as GameObject;
            Team2Name.text = "BYH";

        }
        if (PlayerPrefs.GetInt("Team2") == 7)
        {

            Player2Character = Instantiate(Resources.Load("MED-P"), Player2.transform.position, Player2.transform.rotation) as GameObject;
            Keeper2Character = Instantiate(Resources.Load("MED-G"), Keeper2.transform.position, Keeper2.transform.rotation) as GameObject;
            Team2Name.text = "MED";

        }
        if (PlayerPrefs.GetInt("Team2") == 8)
        {

            Player2Character = Instantiate(Resources.Load("CEA-P"), Player2.transform.position, Player2.transform.rotation) as GameObject;
            Keeper2Character = Instantiate(Resources.Load("CEA-G"), Keeper2.transform.position, Keeper2.transform.rotation) as GameObject;
            Team2Name.text = "CEA";

        }
        if (PlayerPrefs.GetInt("Team2") == 9)
        {

            Player2Character = Instantiate(Resources.Load("ANL-P"), Player2.transform.position, Player2.transform.rotation) as GameObject;
            Keeper2Character = Instantiate(Resources.Load("ANL-G"), Keeper2.transform.position, Keeper2.transform.rotation) as GameObject;
            Team2Name.text = "ANL";

        }

        //CHARACTER CHILD OBJECT CHOOSE//

        Player1Character.transform.parent = Player1.transform;
        BallEmpty1.transform.parent = Player1Character.transform;
        Selected.transform.parent = Player1Character.transform;


        Player2Character.transform.parent = Player2.transform;
        BallEmpty2.transform.parent = Player2Character.transform;

        Keeper1Character.transform.parent = Keeper1.transform;
        Keeper2Character.transform.parent = Keeper2.transform;

        //CHARACTER CHILD OBJECT CHOOSE//

        if (ExorTour == 0)//If the game is not in tournament mode
        {

            if (PlayerPrefs.GetInt("Stadium") == 0)
            {
                Instantiate(Resources.Load("Stadium1"));
            }
            if (PlayerPrefs.GetInt("Stadium") == 1)
            {
                Instantiate(Resources.Load("Stadium2"));
            }
            if (PlayerPrefs.GetInt("Stadium") == 2)
            {
                Instantiate(Resources.Load("Stadium3"));
            }
        }

        // In tournament mode the stored Team2 is this match's opponent, and GroupLead becomes 1, 2
        // or 3 for the match number. Team2 moves on to the next opponent only when the match is
        // won, so a restart plays the same opponent again.
        if (ExorTour == 1)
        {
            if (PlayerPrefs.GetInt("Team2") == TourTeam2)//In the first game, the opponent's team2 is a tour team
            {
                PlayerPrefs.SetInt("GroupLead", 1);// Number of matches played
                Instantiate(Resources.Load("Stadium1"));

            }
            else if (PlayerPrefs.GetInt("Team2") == TourTeam3)//Team2 is the third team of the Tour in the second game
            {
                PlayerPrefs.SetInt("GroupLead", 2);
                Instantiate(Resources.Load("Stadium1"));


            }
            else if (PlayerPrefs.GetInt("Team2") == TourTeam4)//Team2 is the fourth team of the Tour in the third match
            {
                // Team2 is left as it is after the third match, so a fourth load finds the same
                // opponent again.
                PlayerPrefs.SetInt("GroupLead", 3);
                Instantiate(Resources.Load("Stadium3"));
                
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // Counts every scene start as a played match, including restarts.
        PlayerPrefs.SetInt("MatchPlayed", PlayerPrefs.GetInt("MatchPlayed") + 1);

        CameraTarget = CameraPoints[1];//At the beginning, the camera will change
        MatchStart = false;//Match start to false
        // The 3 second countdown runs while TimerControl is on, and then the match starts.
        MatchTimer = 3;//Match timer
        TouchControl.SetActive(false);//At the beginning, the touch control will be passive
        TimerControl = true;//Allows control of time in the game
    }

    //---------------Mouse Control to Leave the Game-------------//
    // Update is called once per frame
    void Update()
    {
        // Menu buttons are world objects found by raycast from the mouse, matched by collider
        // name.
        if (Input.GetMouseButtonUp(0))
        {
            Ray Cast = Camera.main.ScreenPointToRay(Input.mousePosition);//The mouse position is a reference to the camera
            RaycastHit RayCarpis;//RayCast defined with transform throw

            if (Physics.Raycast(Cast, out RayCarpis))//RayCast creation
            {
                if (RayCarpis.collider.name == "ResumeButton")// In RayCast RayCarpis.collider.name Resume button
                {
                    CameraTarget = CameraPoints[1];// Camera ready to play
                    // The time scale is reset to 1 so the timed scene loads below can count down
                    // after a pause.
                    Time.timeScale = 1;//Waiting Time 1
                    Timer.gameObject.SetActive(true);//Time starts to run again
                    PauseMenu.SetActive(false);//Pause Menu is Passive
                }

                if (RayCarpis.collider.name == "RestartButton")//Restart Game
                {
                    CameraTarget = CameraPoints[4];
                    Time.timeScale = 1;

                }

                if (RayCarpis.collider.name == "HomeButton")//Go to Game Menu
                {
                    CameraTarget = CameraPoints[5];
                    Time.timeScale = 1;

                }

                if (RayCarpis.collider.name == "NextTourButton")//Go to Next Tour
                {
                    CameraTarget = CameraPoints[6];
                    Time.timeScale = 1;

                }
            }
        }

        // The restart, home and next-tour buttons wait 1.5 seconds of MenuTimer so the camera can
        // move before the scene loads.
        if (CameraTarget == CameraPoints[4])//In case of restarting the game
        {
            MenuTimer -= Time.deltaTime;
            if (MenuTimer < 0)
            {

                Application.LoadLevel(1);

            }
        }

        if (CameraTarget == CameraPoints[5])// Returning to the game menu
        {
            MenuTimer -= Time.deltaTime;
            if (MenuTimer < 0)
            {
                // GameMenu tells the menu scene which screen to open: 1 for the normal menu, 2 for
                // the tournament menu.
                PlayerPrefs.SetInt("GameMenu", 1);//No tour match
                Application.LoadLevel(0);
            }
        }
        if (CameraTarget == CameraPoints[6])
        {
            MenuTimer -= Time.deltaTime;
            if (MenuTimer < 0)
            {
                PlayerPrefs.SetInt("GameMenu", 2);//tour match to
                Application.LoadLevel(0);
            }
        }

        //Point references alert. Updating of referance points
        Team1Score = Ball.GetComponent<Ball>().Team1Score;
        Team2Score = Ball.GetComponent<Ball>().Team2Score;
        Team1ScoreText.text = Ball.GetComponent<Ball>().Team1Score.ToString();
        Team2ScoreText.text = Ball.GetComponent<Ball>().Team2Score.ToString();

        //Timer Controller
        if (TimerControl)//From the beginning of the game
        {
            MatchTimer -= Time.deltaTime;//Decrease Match Timer
        }

        if (!MatchStart && MatchTimer < 0)//Match Timer with Match Start Control
        {
            MatchStart = true;//Match starts
            MatchTimer = 3;// Match Timer Open
        }

        if (MatchStart)//When the match is on
        {

            // Touch controls are turned on again only while the match is playing and no scene load
            // is waiting.
            if (Time.timeScale == 1 && CameraTarget != CameraPoints[4] && CameraTarget != CameraPoints[5])//Match playing condition
            {
                TouchControl.SetActive(true);//Touch control is active
            }

            TimerControl = false;//Match timer stops
            // The clock counts down in seconds. Below zero it adds 60 and takes a minute off, so
            // 2:00 runs through 1:59.
            seconds -= Time.deltaTime;//Every second decrease  - the number
            if (seconds < 0)
            {
                seconds += 60;
                minutes = minutes - 1;
            }

            // The match ends only when minutes goes below zero, which means after the 0:00 second
            // has run out.
            if (minutes < 0)
            {
                if (ExorTour == 0) // If tournament mode is not
                {
                    MatchStart = false;
                    CameraTarget = CameraPoints[3];
                    TouchControl.SetActive(false);
                    Timer.gameObject.SetActive(false);
                    EndMenu.SetActive(true); // Match Ended
                    seconds = 0;
                    minutes = 0;
                }
                if (ExorTour == 1) // If you play for the tournament
                {
                    // A tournament draw resets the clock to 0:00, and play goes on until the score
                    // is no longer level.
                    if (Team1Score == Team2Score) //If the match scores are equal
                    {
                        seconds = 0;
                        minutes = 0;

                    }
                    if (Team1Score > Team2Score)//If you win
                    {
                        // A win in the third group match, GroupLead of 3, opens the cup win menu
                        // instead of the next-round menu.
                        if (PlayerPrefs.GetInt("GroupLead") == 3)//If the tour is finalised
                        {
                            Timer.gameObject.SetActive(false);
                            MatchStart = false;
                            ScoreboardTextMenu.SetActive(false);
                            CameraTarget = CameraPoints[3];
                            TouchControl.SetActive(false);
                            Timer.gameObject.SetActive(false);
                            TourCupWinMenu.SetActive(true);
                            seconds = 0;
                            minutes = 0;
                        }
                        else { 
                        MatchStart = false;
                        CameraTarget = CameraPoints[3];
                        TouchControl.SetActive(false);
                        Timer.gameObject.SetActive(false);
                        TourWinMenu.SetActive(true);
                        PlayerPrefs.SetInt("Team2", PlayerPrefs.GetInt("GroupLead") == 1 ? TourTeam3 : TourTeam4);//The team we will face next match
                        seconds = 0;
                        minutes = 0;
                        }
                    }
                    if (Team1Score < Team2Score)//If you don't win
                    {
                        MatchStart = false;
                        CameraTarget = CameraPoints[3];
                        TouchControl.SetActive(false);
                        Timer.gameObject.SetActive(false);
                        TourLoseMenu.SetActive(true);
                        seconds = 0;
                        minutes = 0;
                    }
                }
            }
        }

        //Camera moves toward CameraTarget
        MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position, CameraTarget.position, 0.03f);
        MainCamera.transform.rotation = Quaternion.Slerp(MainCamera.transform.rotation, CameraTarget.rotation, 0.03f);

        //Utilizing the distance between Characters
        Player1toPlayer2Distance = Vector3.Distance(Player1.transform.position, Player2.transform.position);
        Player1toBallDistance = Vector3.Distance(Player1.transform.position, Ball.transform.position);
        Player2toBallDistance = Vector3.Distance(Player2.transform.position, Ball.transform.position);

        // The clock is shown as two-digit minutes and whole seconds, for example 01:07.
        Timer.text = minutes.ToString("00") + ":" + Mathf.Floor(seconds).ToString("00");
    }


    public void Restart()//Pause Menu Control
    {
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Pausing works only while the time scale is 1, so a second press does nothing until Resume.
    /// </summary>
    public void Durdur()//Pause the game
    {
        if (Time.timeScale == 1)
        {
            CameraTarget = CameraPoints[3];
            TouchControl.SetActive(false);
            Time.timeScale = 0;
            Timer.gameObject.SetActive(false);
            PauseMenu.SetActive(true);
        }
    }
}
