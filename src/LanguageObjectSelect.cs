/*
 * Each frame shows TR or EN to match the stored Language string; any other value leaves both
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageObjectSelect : MonoBehaviour {

	public GameObject EN,TR;

	void Start () {

	}
	
	void Update () {
	
		if(PlayerPrefs.GetString("Language") == "Turkce")
		{
			EN.SetActive (false);
			TR.SetActive (true);

		}
		if(PlayerPrefs.GetString("Language") == "English")
		{
			EN.SetActive (true);
			TR.SetActive (false);
		}

	}
}
