/*
 * Each frame shows only the one of Mt1 to Mt5 that matches the stored MatchTime value 1 to 5, and
 * hides the other four.
 */
using UnityEngine;

public class MatchTimeSettings : MonoBehaviour {
	public GameObject Mt1, Mt2, Mt3, Mt4, Mt5;
	
	void Start () {
	
	}
	
	void Update () {
	
		// Any other value, such as 0 before a default is stored, changes nothing, so the objects
		// stay as the scene placed them.
		if (PlayerPrefs.GetInt ("MatchTime") == 1) {
			Mt1.SetActive(true);
			Mt2.SetActive(false);
			Mt3.SetActive(false);
			Mt4.SetActive(false);
			Mt5.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("MatchTime") == 2) {
			Mt1.SetActive(false);
			Mt2.SetActive(true);
			Mt3.SetActive(false);
			Mt4.SetActive(false);
			Mt5.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("MatchTime") == 3) {
			Mt1.SetActive(false);
			Mt2.SetActive(false);
			Mt3.SetActive(true);
			Mt4.SetActive(false);
			Mt5.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("MatchTime") == 4) {
			Mt1.SetActive(false);
			Mt2.SetActive(false);
			Mt3.SetActive(false);
			Mt4.SetActive(true);
			Mt5.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("MatchTime") == 5) {
			Mt1.SetActive(false);
			Mt2.SetActive(false);
			Mt3.SetActive(false);
			Mt4.SetActive(false);
			Mt5.SetActive(true);
		}
	}
}
