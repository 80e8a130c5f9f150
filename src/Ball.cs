using UnityEngine;

/// <summary>
/// Keeps the score for both teams, counts goals in player preferences and resets play two seconds
/// after each goal.
/// </summary>
public class Ball : MonoBehaviour
{

    public int Team1Score;//Team1 Score
    public int Team2Score;//Team2 Score
    public bool MatchStart;
    public bool Team2Goal;//Team2 Goal Animation
    public bool Team1Goal;//Team1 Goal Animation
    public GameObject BallShadow;//Ball shadow Sprite
    private ParticleSystem smoke;//Smoke animation
    public AudioClip GoalSound;//Goal sound
    private AudioSource Asorc;

    //-----------GOAL ANİMATİON-----------//
    private float GoalTimer = 2;
    //-----------GOAL ANİMATİON-----------//

    // Use this for initialization
    void Start()
    {

        smoke = GetComponentInChildren<ParticleSystem>();//find smoke animation
        smoke.startSize = 0.3f;//smoke animation size
        Team1Score = 0; //Team1 Start Score
        Team2Score = 0; //Team2 Start Score
        Asorc = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

        BallShadow.transform.position = new Vector3(transform.position.x, BallShadow.transform.position.y, transform.position.z);//Ball shadow movement

        // Copies the match state each frame, so goals only count once the kickoff countdown in
        // GameControl has run out.
        MatchStart = GameObject.Find("GameControl").GetComponent<GameControl>().MatchStart;
        // Team1Goal and Team2Goal share one GoalTimer, so two goals close together end one
        // two-second wait together.
        if (Team1Goal)//If Team1 Goal (Goal Animation)
        {
            GoalTimer -= Time.deltaTime;//Decrease Goal timer
            smoke.startSize = 10;//smoke Animation active
            // After two seconds, for example 2 minus frames of 0.016, both players go back to x of
            // plus and minus 10 and the ball is placed again.
            if (GoalTimer < 0)//If goaltimer writedown 0
            {
                GameObject.Find("Player2").transform.position = new Vector3(-10, 0, 0);//player2 throw
                GameObject.Find("Player1").transform.position = new Vector3(10, 0, 0);// Player 1 throw
                GameObject.Find("Player1").transform.GetChild(1).transform.LookAt(new Vector3(0, 0, 0)); //Player 1 Selected way look center stadium
                // After a Team1 goal the ball restarts at x of -7, on the Player2 side.
                transform.position = new Vector3(-7, 0.51f, 0);//Ball open in 7 points
                GetComponent<Rigidbody>().velocity = Vector3.zero;//Ball Stop
                smoke.startSize = 0.3f;//smoke animation
                GoalTimer = 2;//Reset timer
                Team1Goal = false;//Team1 goal animation is passive
            }
        }
        if (Team2Goal)//If team2 goal (Goal animation)
        {
            GoalTimer -= Time.deltaTime;
            smoke.startSize = 10;//smoke animaiton
            if (GoalTimer < 0)
            {
                GameObject.Find("Player2").transform.position = new Vector3(-10, 0, 0);
                GameObject.Find("Player1").transform.position = new Vector3(10, 0, 0);
                GameObject.Find("Player1").transform.GetChild(1).transform.LookAt(new Vector3(0, 0, 0));
                // After a Team2 goal the ball restarts at x of 7, on the Player1 side.
                transform.position = new Vector3(7, 0.51f, 0);
                // Only this branch freezes the ball's rigidbody, and nothing shown here unfreezes
                // it.
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                smoke.startSize = 0.3f;
                GoalTimer = 2;
                Team2Goal = false;
            }
        }
    }

    //-----------------------GOAL CONTROL-----------------------//

    void OnTriggerEnter(Collider Kale) 
    {

        // A goal in GoalBox1 counts for Team2 and adds to the saved goals against, but only while
        // the match is running.
        if (Kale.GetComponent<Collider>().tag == "GoalBox1" && MatchStart)//Team2 Goal Control
        {
            Asorc.PlayOneShot(GoalSound);
            Team2Score += 1;//Team2 score write down
            PlayerPrefs.SetInt("TotalGoalsAgainst", PlayerPrefs.GetInt("TotalGoalsAgainst") + 1);
            Team2Goal = true;//Team2 goal animation is active
        }
        // The GoalZero triggers stop the ball inside the net whether or not the match is running.
        if (Kale.GetComponent<Collider>().tag == "GoalZero1")//Team2 Goal Zero Control
        {
            GetComponent<Rigidbody>().velocity = Vector3.zero;//In the Goal To Score Close the Goal Ball Speed is Zero
        }

        // A goal in GoalBox2 counts for Team1 and adds to the saved goals for.
        if (Kale.GetComponent<Collider>().tag == "GoalBox2" && MatchStart)//Team1 goal control
        {
            Asorc.PlayOneShot(GoalSound);
            Team1Score += 1;
            PlayerPrefs.SetInt("TotalGoalsFor", PlayerPrefs.GetInt("TotalGoalsFor") + 1);
            Team1Goal = true;
        }
        if (Kale.GetComponent<Collider>().tag == "GoalZero2")//Team1 goal zero control
        {
            GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }
}
