/*
 * Drives a 3D menu by easing the main camera toward one of the CameraPoints and, at many points,
 * counting Timer down before it switches panels, moves to a further point or loads the match
 * scene. Awake picks the first point and panels from the stored GameMenu value, and Start stores a
 * default MatchTime. Update moves the camera, runs the countdown for the current point, then turns
 * left-button releases on named colliders into new points and stored settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuControl : MonoBehaviour {

	/// <summary>
	/// Read up to index 20, so it needs at least 21 entries; each is a camera pose that also
	/// selects a branch in Update.
	/// </summary>
	public Transform [] CameraPoints;
	public GameObject  MainCamera,LanguageSelect, MainMenu, ExhibitionMenu, SettingsMenu, CreditsMenu,
	StadiumSelectMenu,StatsMenu,PureSoccerMenu, DalmezaEntertainmentMenu,TournamentMenu, TournamentStartMenu
	,TournamentNextMenu;
	/// <summary>
	/// The camera moves toward CameraTarget; choosing certain points also starts a timed screen
	/// change in Update.
	/// </summary>
	private Transform CameraTarget;
	private float CameraSpeed = 0.03f;
	/// <summary>
	/// Shared by every timed point: each branch subtracts frame time, acts once Timer drops below
	/// zero and resets it to 1.5.
	/// </summary>
	public float Timer = 1.5f;
	public GameObject Team1,Team2,TourTeam1;
	public Text TourText1, TourText2;

	void Awake()
	{
		// These are separate ifs in the order 0, 1, 2, and branches 1 and 2 set GameMenu back to 0
		// only after the 0 check has run, so one branch fires. Other values leave CameraTarget
		// unset, yet Update reads it every frame.
		if(PlayerPrefs.GetInt("GameMenu") == 0)
		{
			// Starts the intro chain 10, 11, 12, 13, then 0 with the language panel, one countdown
			// per step: about 6 s when Timer starts at 1.5.
			CameraTarget = CameraPoints[10];
			LanguageSelect.SetActive(false);
			DalmezaEntertainmentMenu.SetActive(true);
			MainMenu.SetActive(false);
			ExhibitionMenu.SetActive(false);
			SettingsMenu.SetActive(false);
			StadiumSelectMenu.SetActive(false);
			StatsMenu.SetActive(false);
		}
		if(PlayerPrefs.GetInt("GameMenu") == 1)
		{
			PlayerPrefs.SetInt("GameMenu",0);
			CameraTarget = CameraPoints[0];
			LanguageSelect.SetActive(false);
			DalmezaEntertainmentMenu.SetActive(false);
			MainMenu.SetActive(true);
			ExhibitionMenu.SetActive(false);
			SettingsMenu.SetActive(false);
			StadiumSelectMenu.SetActive(false);
			PureSoccerMenu.SetActive(false);
		}
		if(PlayerPrefs.GetInt("GameMenu") == 2)
		{
			// GroupLead 1 labels the next round a semi final and 2 a final, in both languages;
			// other values keep the texts.
			if(PlayerPrefs.GetInt("GroupLead") == 1)
			{
				TourText1.text = "SEMI FINAL";
				TourText2.text = "YARI FİNAL";
			}
			if(PlayerPrefs.GetInt("GroupLead") == 2)
			{
				TourText1.text = "FINAL";
				TourText2.text = "FİNAL";
			}
			PlayerPrefs.SetInt("GameMenu",0);
			Team1.GetComponent<ScrollSnapRect>().TeamCreate();
			CameraTarget = CameraPoints[17];
			LanguageSelect.SetActive(false);
			TournamentNextMenu.SetActive(true);
			DalmezaEntertainmentMenu.SetActive(false);
			MainMenu.SetActive(false);
			ExhibitionMenu.SetActive(false);
			SettingsMenu.SetActive(false);
			StadiumSelectMenu.SetActive(false);
			PureSoccerMenu.SetActive(false);
		}
	}
	void Start () {
		//Default Süre Ayarlama-2 Dakika
		if(PlayerPrefs.GetInt("MatchTime") == 0)	
		{
			// GetInt yields 0 for a missing key, so a first run stores 2.
			PlayerPrefs.SetInt("MatchTime",2);
		}

	}
	
	// Update is called once per frame
	void Update () {
		//All Update

		MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position,CameraTarget.position,CameraSpeed);
		// With a fixed factor of 0.03 the camera covers 3% of the remaining gap each frame and
		// never quite arrives: after 100 frames about 4.8% (0.97^100) still remains.
		MainCamera.transform.rotation = Quaternion.Slerp(MainCamera.transform.rotation,CameraTarget.rotation,CameraSpeed);
		//ExBack-------------------
		if(CameraTarget == CameraPoints[5])
		{
			// This is one else-if chain, so only the current point's branch counts down; points
			// without a branch, such as 0, 7 and 17, leave Timer alone.
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				CameraTarget = CameraPoints[0];
				MainMenu.SetActive(true);
				ExhibitionMenu.SetActive(false);
				TournamentMenu.SetActive(false);
				StatsMenu.SetActive(false);
				Timer = 1.5f;
			}
		}
		//SettingsBack
		else if(CameraTarget == CameraPoints[10])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				CameraTarget = CameraPoints[11];
				Timer = 1.5f;
			}
		}
		//Settings
		else if(CameraTarget == CameraPoints[1])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				CreditsMenu.SetActive(false);
				// The target stays at point 1, so this repeats every 1.5 s until a click picks
				// another point; point 18 below behaves the same way.
				SettingsMenu.SetActive(true);
				MainMenu.SetActive(false);
				Timer = 1.5f;
			}
		}
		//SettingsBack2
		else if(CameraTarget == CameraPoints[11])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				DalmezaEntertainmentMenu.SetActive(false);
				PureSoccerMenu.SetActive(true);
				CameraTarget = CameraPoints[12];
				Timer = 1.5f;
			}
		}
		//SettingsBack3
		else if(CameraTarget == CameraPoints[12])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				CameraTarget = CameraPoints[13];
				Timer = 1.5f;
			}
		}
		//SettingsBack4
		else if(CameraTarget == CameraPoints[13])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				PureSoccerMenu.SetActive(false);
				LanguageSelect.SetActive(true);
				CameraTarget = CameraPoints[0];
				Timer = 1.5f;
			}
		}
		//MatchSettingsBack
		else if(CameraTarget == CameraPoints[9])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				CameraTarget = CameraPoints[0];
				MainMenu.SetActive(false);
				ExhibitionMenu.SetActive(true);
				StadiumSelectMenu.SetActive(false);
				// GameObject.Find searches by name; leaving match setup destroys the objects that
				// carry these four names.
				Destroy(GameObject.Find("Player1P"));
				Destroy(GameObject.Find("Player2P"));
				Destroy(GameObject.Find("Player1G"));
				Destroy(GameObject.Find("Player2G"));
				Timer = 1.5f;
			}
		}
		//TournamentSettingsBack
		else if(CameraTarget == CameraPoints[16])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				CameraTarget = CameraPoints[0];
				MainMenu.SetActive(false);
				TournamentStartMenu.SetActive(false);
				ExhibitionMenu.SetActive(false);
				StadiumSelectMenu.SetActive(false);
				TournamentMenu.SetActive(true);
				Destroy(GameObject.Find("Player1P"));
				Destroy(GameObject.Find("Player2P"));
				Destroy(GameObject.Find("Player1G"));
				Destroy(GameObject.Find("Player2G"));
				Timer = 1.5f;
			}
		}
		//ExNext
		else if(CameraTarget == CameraPoints[6])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				CameraTarget = CameraPoints[7];
				ExhibitionMenu.SetActive(false);
				StadiumSelectMenu.SetActive(true);
				Timer = 1.5f;
				// ExorTour records the path into stadium selection: 0 here for exhibition, 1 in
				// the TourNext branch.
				PlayerPrefs.SetInt("ExorTour",0);
			}
		}
		//TourNext
		else if(CameraTarget == CameraPoints[15])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				// Point 7 has no branch, so the camera rests there until a click.
				CameraTarget = CameraPoints[7];
				TournamentMenu.SetActive(false);
				TournamentStartMenu.SetActive(true);
				Timer = 1.5f;
				PlayerPrefs.SetInt("ExorTour",1);
			}
		}
		//MatchStart
		else if(CameraTarget == CameraPoints[8])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				// Loads build index 1, reached from both MatchStart and TournamentStart.
				Application.LoadLevel(1);
				Timer = 1.5f;
			}
		}
		//NextSettings
		else if(CameraTarget == CameraPoints[18])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				SettingsMenu.SetActive(false);
				Timer = 1.5f;
			}
		}
		//Exhibitions
		else if(CameraTarget == CameraPoints[4])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				CameraTarget = CameraPoints[0];
				MainMenu.SetActive(false);
				ExhibitionMenu.SetActive(true);
				Timer = 1.5f;
			}
		}
		//Tournament
		else if(CameraTarget == CameraPoints[14])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				CameraTarget = CameraPoints[0];
				MainMenu.SetActive(false);
				ExhibitionMenu.SetActive(false);
				TournamentMenu.SetActive(true);
				Timer = 1.5f;
			}
		}
		//Stats
		else if(CameraTarget == CameraPoints[20])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				CameraTarget = CameraPoints[0];
				MainMenu.SetActive(false);
				ExhibitionMenu.SetActive(false);
				TournamentMenu.SetActive(false);
				StatsMenu.SetActive(true);
				Timer = 1.5f;
			}
		}

		//CreditsBackButton
		else if(CameraTarget == CameraPoints[3])
		{
			Timer -= Time.deltaTime;
			if(Timer < 0)
			{
				CameraTarget = CameraPoints[0];
				Timer = 1.5f;
				LanguageSelect.SetActive(false);
				MainMenu.SetActive(true);
				SettingsMenu.SetActive(false);
			}
		}

		//Buttons System
		if(Input.GetMouseButtonUp(0))
		{
			// Buttons are matched by collider name, so renaming a scene object disconnects its
			// button.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
			{
				if(hit.collider.name == "English")
				{
					CameraTarget = CameraPoints[3];
					PlayerPrefs.SetString("Language","English");
				}
				if(hit.collider.name == "Turkce")
				{
					CameraTarget = CameraPoints[3];
					PlayerPrefs.SetString("Language","Turkce");
				}
				if(hit.collider.name == "Exhibition Match")
				{
					CameraTarget = CameraPoints[4];
					// These four clicks restart Timer for a full wait; the back, Next and start
					// buttons keep whatever Timer holds, normally the 1.5 left by the last expiry.
					Timer = 1.5f;
				}
				if(hit.collider.name == "Stats")
				{
					CameraTarget = CameraPoints[20];
					Timer = 1.5f;
				}
				if(hit.collider.name == "Tournament")
				{
					CameraTarget = CameraPoints[14];
					Timer = 1.5f;
				}
				if(hit.collider.name == "Settings")
				{
					CameraTarget = CameraPoints[1];
					SettingsMenu.SetActive(true);
					Timer = 1.5f;
				}
				if(hit.collider.name == "Facebook")
				{
					Application.OpenURL("https://www.facebook.com/ExampleStudio/");
				}
				if(hit.collider.name == "Twitter")
				{
					Application.OpenURL("https://twitter.com/ExampleStudio");
				}
				if(hit.collider.name == "ExBack")
				{
					CameraTarget = CameraPoints[5];
				}
				if(hit.collider.name == "MatchStart")
				{
					CameraTarget = CameraPoints[8];
					GameObject.Find("StadiumSelect").GetComponent<StadiumSelect>().StadiumSelected();
				}
				if(hit.collider.name == "TournamentStart")
				{
					CameraTarget = CameraPoints[8];
				}
				if(hit.collider.name == "MatchBack")
				{
					CameraTarget = CameraPoints[9];
				}
				if(hit.collider.name == "TournamentBack")
				{
					CameraTarget = CameraPoints[16];
				}
				if(hit.collider.name == "ExNext")
				{
					CameraTarget = CameraPoints[6];
					Team1.GetComponent<ScrollSnapRect>().TeamSelected1();
					Team2.GetComponent<ScrollSnapRect>().TeamSelected2();
				}
				if(hit.collider.name == "TourNext")
				{
					CameraTarget = CameraPoints[15];
					TourTeam1.GetComponent<ScrollSnapRect>().TeamSelected1();
					// The tournament path calls both selections on the single TourTeam1 picker.
					TourTeam1.GetComponent<ScrollSnapRect>().Team2SelectTour();
				}
				if(hit.collider.name == "Mt1")
				{
					// The time buttons step MatchTime round a cycle: Mt1 stores 2, Mt2 3, Mt3 4,
					// Mt4 5 and Mt5 1. If these colliders belong to the objects MatchTimeSettings
					// shows, each press displays the next one.
					PlayerPrefs.SetInt("MatchTime",2);
				}
				if(hit.collider.name == "Mt2")
				{
					PlayerPrefs.SetInt("MatchTime",3);
				}
				if(hit.collider.name == "Mt3")
				{
					PlayerPrefs.SetInt("MatchTime",4);
				}
				if(hit.collider.name == "Mt4")
				{
					PlayerPrefs.SetInt("MatchTime",5);
				}
				if(hit.collider.name == "Mt5")
				{
					PlayerPrefs.SetInt("MatchTime",1);
				}
				if(hit.collider.name == "SettingsBack")
				{
					// MainMenu appears at once so it is visible while the camera travels; point 18
					// hides SettingsMenu after the countdown.
					CameraTarget = CameraPoints[18];
					MainMenu.SetActive(true);
					CreditsMenu.SetActive(false);
				}
				if(hit.collider.name == "CreditsBack")
				{
					CameraTarget = CameraPoints[1];
					SettingsMenu.SetActive(true);
				}
				if(hit.collider.name == "Credits")
				{
					// No countdown here: point 0 has no branch, so the panels switch this frame.
					CameraTarget = CameraPoints[0];
					MainMenu.SetActive(false);
					ExhibitionMenu.SetActive(false);
					CreditsMenu.SetActive(true);
					Debug.Log("tester");
				}
				if(hit.collider.name == "StadiumNext")
				{
					// The stadium arrows forward to the StadiumSelect object and leave the camera
					// target alone.
					GameObject.Find("StadiumSelect").GetComponent<StadiumSelect>().NextScreen();
				}
				if(hit.collider.name == "StadiumPrev")
				{
					GameObject.Find("StadiumSelect").GetComponent<StadiumSelect>().PreviousScreen();
				}

			}
		}

	}
}
