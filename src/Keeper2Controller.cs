using UnityEngine;

/// <summary>
/// Team2 keeper: works the same way as Keeper1, mirrored to the other goal.
/// </summary>
public class Keeper2Controller : MonoBehaviour
{


    private Animator _animator;//Animation
    //-----------------Player------------//
    public GameObject Keeper2Character;//Player
    public GameObject Ball;//Ball
    public Vector3 BallPoz; //Position
    public float PlayerSpeed; //Speed
    // Use this for initialization
    void Start()
    {
        Keeper2Character = GameObject.Find("GameControl").GetComponent<GameControl>().Keeper2Character;
        Ball = GameObject.Find("Ball");//Ball Create
        // This keeper uses a divisor of 11 instead of 15, so for the same PlayerSpeed it moves
        // faster. For example, 22 gives 2 units per second.
        PlayerSpeed = Keeper2Character.GetComponent<PlayerPower>().PlayerSpeed / 11;//Send speed value to Control Object commodity
        _animator = Keeper2Character.GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        BallPoz = new Vector3(Keeper2Character.transform.position.x, Keeper2Character.transform.position.y, Mathf.Clamp(Ball.transform.position.z, -3, 3));//Animasyon
        // This keeper only tracks the ball while the ball is at x below 7. Past that it stops and
        // only turns to face it.
        if (Ball.transform.position.x < 7)
        {
            // Movement stops once the keeper's z equals the ball's z clamped to the range -3 to 3.
            if (Mathf.Clamp(Ball.transform.position.z, -3, 3) != transform.position.z)
            {
                if (Ball.transform.position.z > transform.position.z)//If the ball z location is greater than the character
                {
                    transform.LookAt(new Vector3(1, 1, Ball.transform.position.z));//Go to the ball in max of z coordinates
                    _animator.SetFloat("MoveSpeedLeft", 1);

                    _animator.SetFloat("MoveSpeedRight", 0);
                    transform.position = Vector3.MoveTowards(transform.position, BallPoz, PlayerSpeed * Time.deltaTime);//Character movement
                }
                else//If the ball is lower than the character
                {
                    transform.LookAt(new Vector3(1, 1, Ball.transform.position.z));//Top of character ball look
                    _animator.SetFloat("MoveSpeedRight", 1);

                    _animator.SetFloat("MoveSpeedLeft", 0);
                    transform.position = Vector3.MoveTowards(transform.position, BallPoz, PlayerSpeed * Time.deltaTime);//Character movement;
                 
                }
            }
            else
            {
                transform.LookAt(new Vector3(1, 1, Ball.transform.position.z));
                _animator.SetFloat("MoveSpeedLeft", 0);
                _animator.SetFloat("MoveSpeedRight", 0);
            }
        }
        else
        {
            transform.LookAt(new Vector3(1, 1, Ball.transform.position.z));
            _animator.SetFloat("MoveSpeedLeft", 0);
            _animator.SetFloat("MoveSpeedRight", 0);


        }
    }
    }
