using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the saved counters into the stats screen's texts each frame: matches played, goals for
/// and goals against.
/// </summary>
public class StatsText : MonoBehaviour {

	public Text MatchPlayed, TotalGoalsFor, TotalGoalsAgainst;

	void Update () {
		MatchPlayed.text = PlayerPrefs.GetInt ("MatchPlayed").ToString ();
		TotalGoalsFor.text = PlayerPrefs.GetInt ("TotalGoalsFor").ToString ();
		TotalGoalsAgainst.text = PlayerPrefs.GetInt ("TotalGoalsAgainst").ToString ();
	}
}
