/*
 * Draws the main menu with Unity's immediate-mode GUI and keeps the sound and music settings in
 * PlayerPrefs as the strings "True" and "False". Three flags choose what OnGUI draws: the exit
 * dialog when isQuit is set, and otherwise the header image plus either the main buttons or the
 * full-screen help image. Start sets isMainMenu, so no buttons appear until it has run. Escape in
 * Update only flips isQuit, so it both opens and closes the exit dialog.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class GUIMainMenu : MonoBehaviour {
	
	private bool isMainMenu;
	private bool isGamePlay;
	private bool isMainMenuHelp;
	private bool isQuit;
	
	public Texture2D mainMenuBG;
	public Texture2D Exit;
	public Texture2D helpText;
	
	public GUISkin mySkin;
	
	public AudioClip btn_click;
	
	private AudioSource[] allAudioSources;
	public GameObject musicOff;
	public GameObject LeadAch;
	
	void Awake()
	{
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		// LeadAch is shown here and again at the top of every OnGUI pass that is not the exit
		// dialog; only the help screen and the exit dialog hide it.
		LeadAch.SetActive(true);
	}

	void Start ()
	{

		// A missing key reads as an empty string, so any value other than "False" is stored as
		// "True", and both sound and music start out on.
		if(PlayerPrefs.GetString("Sound Status") == "False")
		{
			PlayerPrefs.SetString("Sound Status", "False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("Sound Status", "True");
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetString("Music On") == "False")
		{
			PlayerPrefs.SetString("Music On", "False");
			PlayerPrefs.Save();
			
			// musicOff is set active exactly when Music On is "True", here and in the toggle
			// buttons below.
			musicOff.SetActive(false);

		}
		else
		{
			PlayerPrefs.SetString("Music On", "True");
			PlayerPrefs.Save();
			
			musicOff.SetActive(true);

		}
		isMainMenu = true;

	}
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			isQuit = !isQuit;
			if(PlayerPrefs.GetString("Sound Status")=="True")
				audio.PlayOneShot(btn_click, 20);
		}
	}

	void OnGUI()
	{
		
		GUI.skin = mySkin;
		if(!isQuit)
		{
			
			LeadAch.SetActive(true);

			// Rects are fractions of the screen, so the layout scales with resolution: at 1280x720
			// the music button below sits at (1011.2, 612) and is 115.2 by 82.8 pixels.
			GUI.DrawTexture(new Rect(Screen.width*0.05f,Screen.height*0.02f,Screen.width*0.5f,Screen.height*0.25f), mainMenuBG);
			if(isMainMenu)
			{
				// Each toggle draws one button in the same rect, with a style that matches the
				// stored state; a click flips the string, and the next pass draws the other style.
				if(PlayerPrefs.GetString("Music On") == "True")
				{
					if(GUI.Button(new Rect(Screen.width*0.79f,Screen.height*0.85f,Screen.width*0.09f,Screen.height*0.115f),"",mySkin.customStyles[8]))
					{
						PlayerPrefs.SetString("Music On", "False");
						musicOff.SetActive(false);
						if(PlayerPrefs.GetString("Sound Status")=="True")
							audio.PlayOneShot(btn_click, 20);
					}
				}
				else
				{
					if(GUI.Button(new Rect(Screen.width*0.79f,Screen.height*0.85f,Screen.width*0.09f,Screen.height*0.115f),"",mySkin.customStyles[9]))
					{
						PlayerPrefs.SetString("Music On", "True");
						musicOff.SetActive(true);
						if(PlayerPrefs.GetString("Sound Status")=="True")
							audio.PlayOneShot(btn_click, 20);
					}
				}
				
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					if(GUI.Button(new Rect(Screen.width*0.9f,Screen.height*0.85f,Screen.width*0.09f,Screen.height*0.115f),"",mySkin.customStyles[10]))
					{
						PlayerPrefs.SetString("Sound Status", "False");
						
						// This is read after the change, so the click plays when sound is switched
						// on and stays silent when it is switched off.
						if(PlayerPrefs.GetString("Sound Status")=="True")
							audio.PlayOneShot(btn_click, 20);
					}
				}
				else
				{
					if(GUI.Button(new Rect(Screen.width*0.9f,Screen.height*0.85f,Screen.width*0.09f,Screen.height*0.115f),"",mySkin.customStyles[11]))
					{
						PlayerPrefs.SetString("Sound Status", "True");
						
						if(PlayerPrefs.GetString("Sound Status")=="True")
							audio.PlayOneShot(btn_click, 20);
					}
				}
				
				if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.35f,Screen.width*0.19f,Screen.height*0.12f),"",mySkin.customStyles[1]))
				{
					Application.LoadLevel(6);
					if(PlayerPrefs.GetString("Sound Status")=="True")
						audio.PlayOneShot(btn_click, 20);
				}
				
				// Both flags change, so on the next pass only the help block draws.
				if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.5f,Screen.width*0.19f,Screen.height*0.12f),"", mySkin.customStyles[3]))
				{
					isMainMenuHelp = true;
					isMainMenu = false;
					if(PlayerPrefs.GetString("Sound Status")=="True")
						audio.PlayOneShot(btn_click, 20);
				}
				
				if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.65f,Screen.width*0.19f,Screen.height*0.12f),"", mySkin.customStyles[4]))
				{
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
					if(PlayerPrefs.GetString("Sound Status")=="True")
						audio.PlayOneShot(btn_click, 20);
				}
				
				if(GUI.Button(new Rect(Screen.width*0.09f,Screen.height*0.5f,Screen.width*0.19f,Screen.height*0.12f),"", mySkin.customStyles[2]))
				{
					// The share page opens only when running outside the Windows editor.
					if(Application.platform != RuntimePlatform.WindowsEditor)
						Application.OpenURL("http://www.facebook.com/sharer.php?u='https://play.google.com/store/apps/details?id=com.example.superpunch.boxing");
					
					if(PlayerPrefs.GetString("Sound Status")=="True")
						audio.PlayOneShot(btn_click, 20);
				}
					
					
			}
			
			if(isMainMenuHelp)
			{
				print("Help ---");
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),helpText);
				// Any key or mouse button pressed this frame returns to the main buttons.
				if(Input.anyKeyDown)
				{
					isMainMenuHelp = false;
					isMainMenu = true;
					if(PlayerPrefs.GetString("Sound Status")=="True")
						audio.PlayOneShot(btn_click, 20);
				}

				LeadAch.SetActive(false);
			}
									
		}
		else
		{
			LeadAch.SetActive(false);
			
			GUI.DrawTexture(new Rect(Screen.width*0.25f,Screen.height*0.1f,Screen.width*0.5f,Screen.height*0.8f), Exit);
			
			// The upper button quits the application; the lower one clears isQuit and returns to
			// whichever screen was showing before.
			if(GUI.Button(new Rect(Screen.width * 0.37f, Screen.height * 0.4f, Screen.width*0.26f, Screen.height*0.12f), "", mySkin.customStyles[6]))
			{
				Application.Quit();
				if(PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(btn_click, 20);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.37f,Screen.height*0.55f,Screen.width*0.26f,Screen.height*0.12f),"",mySkin.customStyles[7]))
			{
				isQuit = false;
				if(PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(btn_click, 20);
			}
		}
	}
}
