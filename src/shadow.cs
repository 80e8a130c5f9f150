using UnityEngine;

public class shadow : MonoBehaviour
{
		public  Transform xalane;
		public  Transform ball;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Keeps the shadow on the ball's x and z at a fixed height of 0.1, so it stays on the
        // pitch when the ball goes up.
        xalane.transform.position = new Vector3(ball.transform.position.x, 0.1f, ball.transform.position.z);
	}
}
