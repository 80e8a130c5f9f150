/*
 * Keeps one music player alive across scene loads: the first instance persists, and later ones
 * destroy their GameObject. Clicking the Sound collider toggles mute, and loading the Match or
 * Menu scene sets volume to 0.1 or 1, while other scenes keep it.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour 
{
	private static MusicControl obje = null;
	private AudioSource AudSorc;
	void Awake () 
	{
		AudSorc = GetComponent<AudioSource>();
		if(obje == null)
		{
			obje = this;
			DontDestroyOnLoad(this);
		}
		else
		{ 
			if(this != obje)
			{
				Destroy(gameObject);
			}
		}
	}
	void Update () 
	{
		if(Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
			{
				if(hit.collider.name == "Sound")
				{
					if(AudSorc.mute == false)
					{
						AudSorc.mute = true;
					}
					else
					{
						AudSorc.mute = false;
					}
				}
			}
		}
	
	}
	void OnLevelWasLoaded(int level) {
		if(Application.loadedLevelName == "Match")
		{
			AudSorc.volume = 0.1f;
		}
		if(Application.loadedLevelName == "Menu")
		{
			AudSorc.volume = 1;
		}
	}
}
