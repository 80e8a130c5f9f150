/*
 * Drives the first player's character each frame. Start pulls both characters, the ball and stat
 * values from the scene. Update runs the fall, tackle and kick timers and grabs a loose ball
 * nearby, and OnStickChanged turns joystick input into camera-relative movement. ButtonDown and
 * ButtonUp set flags that Update acts on: with the ball held, a press charges ShootTime and a
 * release arms a delayed kick; without the ball, a press starts a tackle. The ball is carried by
 * parenting it to the character and freezing its Rigidbody, and it is released by unparenting and
 * unfreezing it.
 */
using UnityEngine;

public class PlayerController : IPlayer
{
    
    /// <summary>
    /// The speed stat from PlayerPower, divided by 7 in Start. OnStickChanged multiplies the stick
    /// movement by it.
    /// </summary>
    private float PlayerSpeed;
    private float PlayerShoot;
    /// <summary>
    /// Counts down from 1.5 while the other character's "Tackle" animator flag is on; YereDus is
    /// set once it falls under 1.4.
    /// </summary>
    private float YereDusTimer;



    private GameObject Ball;
    public GameObject Player1Character;
    
    public GameObject Player2Character;
    private Animator Player1Animator;
    private Animator Player2Animator;
    
    /// <summary>
    /// Subtracted from the move vector's y on every stick call, so CharacterController.Move keeps
    /// pulling the character downward.
    /// </summary>
    private float gravity = 20.0F;
    private CharacterController _characterController;

    /// <summary>
    /// The last stick-derived movement. Update spins a carried ball by it, and the idle stick
    /// branch zeroes it.
    /// </summary>
    private Vector3 MovementVector;
    /// <summary>
    /// The direction of the last non-idle stick movement, reused as the kick's horizontal
    /// direction.
    /// </summary>
    private Vector3 ShootRotate;

    /// <summary>
    /// Tackle duration in seconds: counted down while tackleif is set and put back to 1 when the
    /// tackle ends.
    /// </summary>
    public float timeRTackle = 1;
    /// <summary>
    /// The shot charge: it grows while ShootFirst is set and scales both the lift and the force of
    /// the kick.
    /// </summary>
    public float ShootTime = 1;

    private float Player1toPlayer2Distance;
    private float Player1toBallDistance;
    private float Player2toBallDistance;

    private bool ShootSecond;
    private bool ShootFirst;

    /// <summary>
    /// While true, the character cannot pick the ball up, so a ball just kicked is not grabbed
    /// again at once.
    /// </summary>
    private bool ShootOK;
    /// <summary>
    /// Delay before the kick fires. After firing it keeps running below zero as a pickup cooldown,
    /// and Update then resets it to 0.3.
    /// </summary>
    public float timeRShoot;
    public float timeRFall = 1.5f;
    /// <summary>
    /// How long the fall state lasts; it is reset to 1.5 when the fall ends.
    /// </summary>
    public float DusmeTimer;

    public bool tackleif;
    public bool YereDus;


    public AudioClip Kick;
    private AudioSource Asorc;

    private bool Player1Goal = false;
    private bool Player2Goal = false;

    void Start()
    {
        _characterController = GetComponent<CharacterController>();
        
        Player1Character = GameObject.Find("GameControl").GetComponent<GameControl>().Player1Character;
        Player2Character = GameObject.Find("GameControl").GetComponent<GameControl>().Player2Character;
        Ball = GameObject.Find("Ball");

        Player1Animator = Player1Character.GetComponent<Animator>();
        Player2Animator = Player2Character.GetComponent<Animator>();

        // The stat is scaled down before use; for example, a speed stat of 35 gives a movement
        // factor of 5.
        PlayerSpeed = Player1Character.GetComponent<PlayerPower>().PlayerSpeed / 7;
        PlayerShoot = Player1Character.GetComponent<PlayerPower>().PlayerShoot;



        transform.Rotate(0, 180, 0);
        Player1Character.transform.Rotate(0, 90, 0);

        DusmeTimer = 1.5f;
        Asorc = GetComponent<AudioSource>();
        YereDusTimer = 1.5f;

    }

    void Update()
    {

        // Both goal flags are reread every frame. They drive the celebration and defeat animations
        // here and block movement in OnStickChanged.
        Player1Goal = GameObject.Find("Ball").GetComponent<Ball>().Team1Goal;
        Player2Goal = GameObject.Find("Ball").GetComponent<Ball>().Team2Goal;


        if(Player1Goal == true)
        {
            Player1Animator.SetFloat("PlayerSpeed", 0);
            Player1Animator.SetBool("Goal", true);

        }
        if (Player2Goal == true)
        {
            Player1Animator.SetFloat("PlayerSpeed", 0);
            Player1Animator.SetBool("Defeat", true);
        }

        if (Player1Goal == false)
        {
            Player1Animator.SetBool("Goal", false);
        }

        if (Player2Goal == false)
        {
            Player1Animator.SetBool("Defeat", false);
        }
             //----------------REDDETME ,YERDENKALKMA  VEKAZAMELERİ ve TOPA KROMBO------/


             if (Player2Character.GetComponent<Animator>().GetBool("Tackle") == true)
        {
            // The other character's tackle has to run past 0.1 s (1.5 counted down to under 1.4)
            // before this character goes down.
            YereDusTimer -= Time.deltaTime;
            if (YereDusTimer < 1.4)
            {
                YereDus = true;
            }
        }
        
        // While down, both shot flags are cleared so no kick fires from the ground; after
        // DusmeTimer's 1.5 s, both timers reset.
        if (YereDus == true)
        {
            DusmeTimer -= Time.deltaTime;
            Player1Animator.SetBool("Fall", true);

            ShootSecond = false;
            ShootFirst = false;
            Player1Animator.SetBool("Shoott", false);

            if (DusmeTimer < 0)
            {
                Player1Animator.SetBool("Fall", false);
                YereDusTimer = 1.5f;
                DusmeTimer = 1.5f;
                YereDus = false;
            }
        }



        // The distance here is the one read on the previous frame, because it is refreshed only
        // further down. A tackle within 3 units floors the other controller and steals the ball if
        // that character holds it.
        if (Player1toPlayer2Distance < 3 && tackleif == true)
        {
            Player2Character.GetComponentInParent<Player2Controller>().YereDus = true;
            if (Ball.transform.parent == Player2Character.transform)
            {
                // Freezing every position and rotation axis stops physics from moving the ball
                // while it rides as a child at the BallEmpty1 point.
                Ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX
                   | RigidbodyConstraints.FreezePositionY
                   | RigidbodyConstraints.FreezePositionZ
                   | RigidbodyConstraints.FreezeRotationX
                   | RigidbodyConstraints.FreezeRotationY
                   | RigidbodyConstraints.FreezeRotationZ;
                Ball.transform.position = GameObject.Find("GameControl").GetComponent<GameControl>().BallEmpty1.transform.position;
                Ball.transform.parent = Player1Character.transform;
            }

        }

        // A tackle lasts timeRTackle seconds and also cancels any armed kick.
        if (tackleif == true)
        {
            timeRTackle -= Time.deltaTime;
            Player1Animator.SetBool("Tackle", true);

            ShootSecond = false;
            Player1Animator.SetBool("Shoott", false);

            if (timeRTackle < 0)
            {
                Player1Animator.SetBool("Tackle", false);
                timeRTackle = 1;
                tackleif = false;
            }
        }

        Player1toPlayer2Distance = GameObject.Find("GameControl").GetComponent<GameControl>().Player1toPlayer2Distance;
        Player1toBallDistance = Vector3.Distance(Player1Character.transform.position, Ball.transform.position);
        



        // A carried ball spins by MovementVector times 100 degrees per second, so it rolls while
        // the character runs.
        if (Ball.transform.parent == Player1Character.transform)
        {
            Ball.transform.Rotate((MovementVector * 100) * Time.deltaTime);
        }
        else if (Player1toBallDistance < 2 && Ball.transform.parent != Player2Character.transform)
        {
            // Pickup needs the ball closer than 2 units, no active ShootOK cooldown and the
            // character upright; a ball held by the other character is excluded above.
            if (Player1toBallDistance < 2 && ShootOK == false && YereDus==false)
            {
                Ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX
                    | RigidbodyConstraints.FreezePositionY
                    | RigidbodyConstraints.FreezePositionZ
                    | RigidbodyConstraints.FreezeRotationX
                    | RigidbodyConstraints.FreezeRotationY
                    | RigidbodyConstraints.FreezeRotationZ;
                Ball.transform.position = GameObject.Find("GameControl").GetComponent<GameControl>().BallEmpty1.transform.position;
                Ball.transform.parent = Player1Character.transform;
            }

        }

        if (ShootSecond == true)
        {

            // The kick fires only after the release delay in timeRShoot has elapsed.
            timeRShoot -= Time.deltaTime;
            if (timeRShoot < 0)
            {
                {
                    Asorc.PlayOneShot(Kick);
                    ShootOK = true;
                    Ball.transform.parent = null;
                    Ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    // The direction comes from ShootRotate with lift ShootTime/75, scaled by
                    // PlayerShoot*75*ShootTime*deltaTime. For example, ShootTime 50 gives a lift
                    // of about 0.67 and a multiplier of 3750*PlayerShoot*deltaTime.
                    Ball.GetComponent<Rigidbody>().AddForce(new Vector3(ShootRotate.x, ShootTime / 75, ShootRotate.z) * PlayerShoot * 75 * ShootTime  * Time.deltaTime);
                    Player1Animator.SetBool("Shoott", false);
            
                    // The charge drops back to its minimum of 10 after every kick.
                    ShootTime = 10;
                    ShootSecond = false;
                }
            }
        }
        //------OYUNCU ŞUT KRAL MOOODD!!!!----------/

        if(timeRShoot < 0)
        {
            // Keeps counting down after the kick; at -0.5 pickup is allowed again and the delay is
            // restored to 0.3 for the next shot.
            timeRShoot-= Time.deltaTime;
            if(timeRShoot<- 0.5f)
            {
                ShootOK = false;
                timeRShoot = 0.3f;
            }
        }

        if(ShootFirst== true)
        {
            {
                // Clamping runs before the add, so after each frame the value lies between 15 and
                // 105; at 100 it becomes 105 and then stays there.
                ShootTime = Mathf.Clamp(ShootTime, 10, 100);
                ShootTime += 5;
            }
        }

    }

    /// <summary>
    /// Movement is relative to the camera's heading: the root takes the camera rotation, and the
    /// stick direction is then transformed by it.
    /// </summary>
    public override void OnStickChanged(float distance, Vector2 stickPos)
    {
        var movement = new Vector3(stickPos.x,0, stickPos.y);

        if (Player1Animator)
        {
            var rot = Camera.main.transform.rotation;
            // Dropping the x and z components leaves the root following only the camera's heading.
            rot.x = 0;
            rot.z = 0;
            transform.rotation = rot;

            // Stick deflection below 0.1 counts as idle.
            if (distance >= 0.1f)
            {
                Player1Animator.SetFloat("PlayerSpeed", distance);
               
                //-----------KOŞMA VEKARŞIYA BAKMA-----------------/
                     movement *= distance;
                float x = stickPos.x;
                float y = stickPos.y;
                float angle = Mathf.Atan2(y, x);
                // Each axis is scaled by |cos| or |sin| of the stick angle. A stick at (0.7, 0.7)
                // becomes about (0.49, 0.49), while (1, 0) stays (1, 0), so diagonal moves are
                // shortened.
                x *= Mathf.Abs(Mathf.Cos(angle));
                y *= Mathf.Abs(Mathf.Sin(angle));
                movement = new Vector3(x, 0, y);
                movement = transform.TransformDirection(movement);
                movement *= PlayerSpeed;
                movement.y -= gravity * Time.deltaTime;
                // movePos serves only as a look target, so the character turns toward the stick
                // direction.
                Vector3 movePos = transform.position;
                movePos.x += x;
                movePos.z += y;

                // Moving and turning are blocked while fallen or after a goal, but the movement
                // vectors below are still stored.
                if (YereDus==false && Player1Goal==false && Player2Goal==false)
                {
                    Player1Character.transform.localRotation = Quaternion.Slerp(Player1Character.transform.localRotation, Quaternion.LookRotation(movePos - transform.position), 12 * Time.deltaTime);
                    _characterController.Move(movement * Time.deltaTime);
                    Player1Character.GetComponent<Animator>().SetBool("Goal", false);
                    Player1Character.GetComponent<Animator>().SetBool("Defeat", false);
                }             
                MovementVector = movement;
                // The idle branch does not touch ShootRotate, so a kick from standing still uses
                // the last running direction.
                ShootRotate = movement;
            }
            else
            {
                // Both branches stop the run animation; only the branch with no goal also clears
                // the Goal and Defeat poses.
                if (Player1Goal == false && Player2Goal == false)
                {
                    Player1Animator.SetFloat("PlayerSpeed", 0);
                    MovementVector = Vector3.zero;
                    Player1Animator.SetBool("Goal", false);
                    Player1Animator.SetBool("Defeat", false);

                }
                else
                {
                    Player1Animator.SetFloat("PlayerSpeed", 0);
                    MovementVector = Vector3.zero;
                }
                MovementVector = Vector3.zero;
            }
        }

       
    }
    /// <summary>
    ///BUTONA BASMA VE BIRAKMASINA GORE BASMA VE BIRAKMANIN ZAMANLA OYNATMAYA YARAR
    /// </summary>

    public void ButtonDown()
    {
        // Whether the button charges a shot or starts a tackle depends only on whether this
        // character holds the ball.
        if (Ball.transform.parent == Player1Character.transform)
        {
            ShootFirst = true;
            Player1Animator.SetBool("Shoott", false);
        }
        else
        {
            if (YereDus==false)
            {
                tackleif = true;
                // A tackle needs the character upright. ShootTime is set to 100 here, and ButtonUp
                // puts it back to 10.
                ShootTime = 100;
            }
        }

    }
    public void ButtonUp()
    {
        if (Ball.transform.parent == Player1Character.transform)
        {
            // Release arms the kick, which Update fires once timeRShoot runs out.
            ShootSecond = true;
            ShootFirst = false;
            Player1Animator.SetBool("Shoott", true);
        }
        else
        {
            ShootTime = 10;
        }
    }
}
