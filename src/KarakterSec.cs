using UnityEngine;

public class KarakterSec : MonoBehaviour {
public GameObject ha;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void hasan(){

			// Spawns a new copy of the ha object at ha's own position, with no rotation.
			Instantiate (ha, ha.transform.position,Quaternion.identity); 
	}
}
