using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Team carousel. Its page is the team index 0 to 9 in GameControl's order, read from the
/// ScrollRect's horizontal position (0 the first team, 1 the last); the chosen teams are shown as
/// the player and keeper objects Player1P, Player1G, Player2P and Player2G.
/// </summary>
public class ScrollSnapRect : MonoBehaviour {

	private static string[] Teams = {"RLD","FNC","GSK","BLN","BTS","PRM","BYH","MED","CEA","ANL"};

	public void TeamSelected1 () {
		PlayerPrefs.SetInt ("Team1", CurrentPage ());
		ShowTeam (CurrentPage (), "Player1");
	}
	public void TeamSelected2 () {
		PlayerPrefs.SetInt ("Team2", CurrentPage ());
		ShowTeam (CurrentPage (), "Player2");
	}
	/// <summary>
	/// Draws the three tournament opponents, all different and none of them Team1. The first one
	/// is the opponent of the first round, so it is saved as Team2 too.
	/// </summary>
	public void Team2SelectTour () {
		List<int> Rakipler = new List<int> ();
		for (int i = 0; i < Teams.Length; i++) {
			if (i != PlayerPrefs.GetInt ("Team1")) {
				Rakipler.Add (i);
			}
		}
		for (int i = 2; i <= 4; i++) {
			int Secilen = Random.Range (0, Rakipler.Count);
			PlayerPrefs.SetInt ("TourTeam" + i, Rakipler [Secilen]);
			Rakipler.RemoveAt (Secilen);
		}
		PlayerPrefs.SetInt ("Team2", PlayerPrefs.GetInt ("TourTeam2"));
		ShowTeam (PlayerPrefs.GetInt ("Team2"), "Player2");
	}
	// The next tournament round screen shows the saved Team1 and the next opponent, Team2.
	public void TeamCreate () {
		ShowTeam (PlayerPrefs.GetInt ("Team1"), "Player1");
		ShowTeam (PlayerPrefs.GetInt ("Team2"), "Player2");
	}
	private int CurrentPage () {
		float Position = GetComponent<ScrollRect> ().horizontalNormalizedPosition;
		return Mathf.Clamp (Mathf.RoundToInt (Position * (Teams.Length - 1)), 0, Teams.Length - 1);
	}
	private void ShowTeam (int Team, string Player) {
		GameObject P = Instantiate (Resources.Load (Teams [Team] + "-P"), transform.position, Quaternion.identity) as GameObject;
		P.name = Player + "P";
		GameObject G = Instantiate (Resources.Load (Teams [Team] + "-G"), transform.position, Quaternion.identity) as GameObject;
		G.name = Player + "G";
	}
}
