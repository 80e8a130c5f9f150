/*
 * Moves the goalkeeper sideways along z to follow the ball while the ball's x is above -7, with
 * the target z clamped to the range -3 to 3. It also sets the Animator floats for stepping left or
 * right. At Start it reads the character and its PlayerPower speed from GameControl, so
 * GameControl's Awake must already have instantiated Keeper1Character.
 */
using UnityEngine;

public class Keeper1Controller : MonoBehaviour
{

    private Animator _animator;

    //-----------------Player------------//
    public GameObject Keeper1Character;//Player
    public GameObject Ball;//Ball
    public Vector3 BallPoz; //Position
    public float PlayerSpeed; //Speed

    // Use this for initialization
    void Start()
    {

        Keeper1Character = GameObject.Find("GameControl").GetComponent<GameControl>().Keeper1Character;

        Ball = GameObject.Find("Ball");//Ball Create
        // The PlayerPower speed is divided by 15, so a speed of 30 gives 2 units per second in
        // MoveTowards.
        PlayerSpeed = Keeper1Character.GetComponent<PlayerPower>().PlayerSpeed / 15;//Send speed value to Control Object commodity
        _animator = Keeper1Character.GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        //Animation
        BallPoz = new Vector3(Keeper1Character.transform.position.x, Keeper1Character.transform.position.y, Mathf.Clamp(Ball.transform.position.z, -3, 3));

        // Once the ball's x is -7 or less, the keeper stands still and only keeps facing it.
        if (Ball.transform.position.x > -7)
        {
            // When MoveTowards has reached the clamped z exactly, both animation floats drop to
            // zero.
            if (Mathf.Clamp(Ball.transform.position.z, -3, 3) != transform.position.z)
            {
                if (Ball.transform.position.z > transform.position.z)
                {
                    // Looks toward a fixed x and y point at the ball's z.
                    transform.LookAt(new Vector3(1, 1, Ball.transform.position.z));
                    _animator.SetFloat("MoveSpeedLeft", 1);

                    _animator.SetFloat("MoveSpeedRight", 0);
                    transform.position = Vector3.MoveTowards(transform.position, BallPoz, PlayerSpeed * Time.deltaTime);
                }
                else
                {
                    transform.LookAt(new Vector3(1, 1, Ball.transform.position.z));
                    _animator.SetFloat("MoveSpeedRight", 1);

                    _animator.SetFloat("MoveSpeedLeft", 0);
                    transform.position = Vector3.MoveTowards(transform.position, BallPoz, PlayerSpeed * Time.deltaTime);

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
