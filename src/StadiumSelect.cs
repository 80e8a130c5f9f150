using UnityEngine;

/// <summary>
/// Stadium pages: the children of this object, one page a stadium. Only the current page is shown,
/// and the chosen page is saved as Stadium (0 to 2) for GameControl.
/// </summary>
public class StadiumSelect : MonoBehaviour {

	private int Page;

	void Start () {
		ShowPage ();
	}
	public void NextScreen () {
		Page = Mathf.Min (Page + 1, transform.childCount - 1);
		ShowPage ();
	}
	public void PreviousScreen () {
		Page = Mathf.Max (Page - 1, 0);
		ShowPage ();
	}
	public void StadiumSelected () {
		PlayerPrefs.SetInt ("Stadium", Page);
	}
	private void ShowPage () {
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (i == Page);
		}
	}
}
