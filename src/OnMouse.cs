/*
 * While the pointer is over the object its z scale is doubled; leaving restores the scale saved in
 * Start.
 */
using UnityEngine;

public class OnMouse : MonoBehaviour {
	private Vector3 StartScale;
	void Start () {

	StartScale = this.transform.localScale;

	}
	void OnMouseEnter()
	{
		this.transform.localScale = new Vector3(this.transform.localScale.x,this.transform.localScale.y,this.transform.localScale.z*2);
	}
	void OnMouseExit()
	{
		this.transform.localScale = StartScale;
	}

}
