/*
 * Two menu behaviours that read saved PlayerPrefs values every frame. MusicToggle shows its
 * musicOff object only while "Music On" is saved as "True". levelselection draws an immediate-mode
 * level menu as a set of pages: boolean flags pick the page, Update copies unlock values from
 * PlayerPrefs into int fields, and OnGUI reads those fields to draw either a clickable level card
 * or a lock. Start must run first, because it stores the screen size that every rect is scaled
 * from and turns on the start page.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MusicToggle : MonoBehaviour
{
	public GameObject musicOff;
	
	public void Start()
	{
	}

	public void Update()
	{
		// PlayerPrefs.GetString returns an empty string when the key is missing, so the marker
		// stays hidden until the setting is saved as exactly "True".
		// This runs every frame, so a change to the saved setting shows up on the next frame
		// without any event.
		if (PlayerPrefs.GetString("Music On") == "True") musicOff.SetActive(true); else musicOff.SetActive(false);
	}

	public void Main()
	{
	}
}

[Serializable]
public class levelselection : MonoBehaviour
{
	/// <summary>
	/// Copied from the "leveltwo" key each frame. When it is nonzero, page one draws only leveltex2
	/// and no buttons, so only Escape leaves that page.
	/// </summary>
	public int leveltwo;
	
	/// <summary>
	/// Each LevelNChk reads the key one number lower, so Level2Chk comes from "Level1". A value of
	/// 1 makes the card clickable, 0 draws LockTex, and any other value draws neither.
	/// </summary>
	public int Level2Chk;

	public int Level3Chk;

	public int Level4Chk;

	public int Level5Chk;

	public int Level6Chk;
	
	public Texture levelbg;

	public Texture levelbg1;

	public Texture LockTex;

	public Texture frame;

	public Texture frame1;
	
	public Texture frame2;
	
	public Texture frame3;

	public Texture leveltex2;

	public Texture leveltex3;

	/// <summary>
	/// Shows the start page; it is set in Start and by the home and back buttons.
	/// </summary>
	public bool Started;

	/// <summary>
	/// Page flags: a forward or back button clears the current flag and sets the next one in the
	/// same click.
	/// </summary>
	public bool levelselection1;

	public bool levelselection2;

	public bool levelselection3;

	public bool levelselection4;

	/// <summary>
	/// Cached screen size; every rect is a fraction of it, so on a 1280x720 screen the right arrow
	/// at SW * 0.89 starts at x = 1139.2.
	/// </summary>
	private float SW;

	private float SH;

	public GUISkin mySkin;

	/// <summary>
	/// Screen size is read once, when the scene starts. A later resolution or orientation
	/// change does not resize the menu.
	/// </summary>
	public void Start()
	{
		SW = Screen.width;
		SH = Screen.height;
		// Set only after the sizes are stored, so the start page is never drawn with zero-size
		// rects.
		Started = true;
	}

	public void Update()
	{
		// A missing key reads as 0, so on a fresh install every level shows the lock.
		leveltwo = PlayerPrefs.GetInt("leveltwo");
		Level2Chk = PlayerPrefs.GetInt("Level1");
		Level3Chk = PlayerPrefs.GetInt("Level2");
		Level4Chk = PlayerPrefs.GetInt("Level3");
		Level5Chk = PlayerPrefs.GetInt("Level4");
		Level6Chk = PlayerPrefs.GetInt("Level5");
	}

	public void OnGUI()
	{
		// The styles used below index customStyles from 0 to 7, so the skin must hold at least
		// eight custom styles.
		GUI.skin = mySkin;
		// On Android the back key arrives as Escape, so it returns to scene 0 from any page.
		if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel(0);
		if (Started)
		{
			GUI.DrawTexture(new Rect(0f, 0f, SW, SH), levelbg);
			if (GUI.Button(new Rect(SW * 0.125f, SH * 0.18f, SW * 0.754f, SH * 0.65f), "", mySkin.customStyles[1]))
			{
				// StartCoroutine runs Load up to its first yield right away, so the indicator is
				// already started before LoadLevel is called.
				StartCoroutine(Load());
				Application.LoadLevel(1);
			}

			if (GUI.Button(new Rect(SW * 0.89f, SH * 0.4f, SW * 0.09f, SH * 0.16f), "", mySkin.customStyles[6]))
			{
				levelselection1 = true;
				Started = false;
			}
		}
		
		if (levelselection1)
		{
			if (leveltwo == 0)
			{
				GUI.DrawTexture(new Rect(0f, 0f, SW, SH), levelbg);
				GUI.DrawTexture(new Rect(SW * 0.125f, SH * 0.18f, SW * 0.754f, SH * 0.65f), frame);
				
				if (Level2Chk == 1)
				{
					if (GUI.Button(new Rect(SW * 0.125f, SH * 0.18f, SW * 0.754f, SH * 0.65f), "", mySkin.customStyles[2]))
					{
						StartCoroutine(Load());
						Application.LoadLevel(2);
					}
				}

				if (Level2Chk == 0)
				{
					GUI.DrawTexture(new Rect(SW * 0.38f, SH * 0.4f, SW * 0.26f, SH * 0.26f), LockTex);
				}

				if (GUI.Button(new Rect(SW * 0.89f, SH * 0.4f, SW * 0.09f, SH * 0.16f), "", mySkin.customStyles[6]))
				{
					levelselection2 = true;
					levelselection1 = false;
				}

				// The left arrow on page one returns to the start page.
				if (GUI.Button(new Rect(SW * 0.02f, SH * 0.4f, SW * 0.09f, SH * 0.16f), "", mySkin.customStyles[7]))
				{
					Started = true;
					levelselection1 = false;
					Debug.Log("This is level 1: ");
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(SW * 0.38f, SH * 0.4f, SW * 0.25f, SH * 0.35f), leveltex2);
			}
		}

		if (levelselection2)
		{
			GUI.DrawTexture(new Rect(0f, 0f, SW, SH), levelbg);
			
			// The top-right home button is drawn before the branch, so it still works when this
			// page shows only the lock.
			if (GUI.Button(new Rect(SW * 0.78f, SH * 0.07f, SW * 0.2f, SH * 0.09f), "", mySkin.customStyles[0])) { levelselection2 = false; Started = true; }

			// Unlike the level checks, this key is read straight from PlayerPrefs during OnGUI
			// rather than cached in Update.
			if (PlayerPrefs.GetInt("levelthree") == 0)
			{
				GUI.DrawTexture(new Rect(SW * 0.125f, SH * 0.18f, SW * 0.754f, SH * 0.65f), frame1);
				
				if (Level3Chk == 1)
				{
					if (GUI.Button(new Rect(SW * 0.125f, SH * 0.18f, SW * 0.754f, SH * 0.65f), "", mySkin.customStyles[3]))
					{
						StartCoroutine(Load());
						Application.LoadLevel(3);
					}
				}

				if (Level3Chk == 0)
				{
					GUI.DrawTexture(new Rect(SW * 0.38f, SH * 0.4f, SW * 0.26f, SH * 0.26f), LockTex);
				}

				if (GUI.Button(new Rect(SW * 0.89f, SH * 0.4f, SW * 0.09f, SH * 0.16f), "", mySkin.customStyles[6]))
				{
					levelselection3 = true;
					levelselection2 = false;
				}

				if (GUI.Button(new Rect(SW * 0.02f, SH * 0.4f, SW * 0.09f, SH * 0.16f), "", mySkin.customStyles[7]))
				{
					levelselection2 = false;
					levelselection1 = true;
					Debug.Log("This is level 1: ");
				}
			}

			else
			{
				GUI.DrawTexture(new Rect(SW * 0.38f, SH * 0.4f, SW * 0.26f, SH * 0.26f), LockTex);
				GUI.DrawTexture(new Rect(SW * 0.385f, SH * 0.079f, SW * 0.28f, SH * 0.17f), leveltex3);
			}
		}

		if (levelselection3)
		{
			GUI.DrawTexture(new Rect(0f, 0f, SW, SH), levelbg);
			
			if (GUI.Button(new Rect(SW * 0.78f, SH * 0.07f, SW * 0.2f, SH * 0.09f), "", mySkin.customStyles[0])) { levelselection3 = false; Started = true; }

			if (PlayerPrefs.GetInt("levelfour") == 0)
			{
				GUI.DrawTexture(new Rect(SW * 0.125f, SH * 0.18f, SW * 0.754f, SH * 0.65f), frame2);
				
				if (Level4Chk == 1)
				{
					if (GUI.Button(new Rect(SW * 0.125f, SH * 0.18f, SW * 0.754f, SH * 0.65f), "", mySkin.customStyles[3]))
					{
						StartCoroutine(Load());
						Application.LoadLevel(4);
					}
				}

				if (Level4Chk == 0)
				{
					GUI.DrawTexture(new Rect(SW * 0.38f, SH * 0.4f, SW * 0.26f, SH * 0.26f), LockTex);
				}

				if (GUI.Button(new Rect(SW * 0.89f, SH * 0.4f, SW * 0.09f, SH * 0.16f), "", mySkin.customStyles[6]))
				{
					levelselection4 = true;
					levelselection3 = false;
				}

				if (GUI.Button(new Rect(SW * 0.02f, SH * 0.4f, SW * 0.09f, SH * 0.16f), "", mySkin.customStyles[7]))
				{
					levelselection3 = false;
					levelselection2 = true;
					Debug.Log("This is level 1: ");
				}
			}

			else
			{
				GUI.DrawTexture(new Rect(SW * 0.38f, SH * 0.4f, SW * 0.26f, SH * 0.26f), LockTex);
				GUI.DrawTexture(new Rect(SW * 0.385f, SH * 0.079f, SW * 0.28f, SH * 0.17f), leveltex3);
			}
		}

		// Page four has no right arrow, so it is the last page.
		if (levelselection4)
		{
			GUI.DrawTexture(new Rect(0f, 0f, SW, SH), levelbg);

			if (PlayerPrefs.GetInt("levelfive") == 0)
			{
				GUI.DrawTexture(new Rect(SW * 0.125f, SH * 0.18f, SW * 0.754f, SH * 0.65f), frame3);
				
				if (Level5Chk == 1)
				{
					if (GUI.Button(new Rect(SW * 0.125f, SH * 0.18f, SW * 0.754f, SH * 0.65f), "", mySkin.customStyles[4]))
					{
						StartCoroutine(Load());
						Application.LoadLevel(5);
					}
				}

				if (Level5Chk == 0)
				{
					GUI.DrawTexture(new Rect(SW * 0.38f, SH * 0.4f, SW * 0.26f, SH * 0.26f), LockTex);
				}

				if (GUI.Button(new Rect(SW * 0.02f, SH * 0.4f, SW * 0.09f, SH * 0.16f), "", mySkin.customStyles[7]))
				{
					levelselection4 = false;
					levelselection3 = true;
					Debug.Log("This is level 1: ");
				}

				// Here the home button sits inside the branch, so when "levelfive" is nonzero no
				// buttons are drawn.
				if (GUI.Button(new Rect(SW * 0.78f, SH * 0.07f, SW * 0.2f, SH * 0.09f), "", mySkin.customStyles[0])) { levelselection4 = false; Started = true; }
				
				if (GUI.Button(new Rect(SW * 0.02f, SH * 0.4f, SW * 0.09f, SH * 0.16f), "", mySkin.customStyles[7]))
				{
					levelselection1 = true;
					levelselection2 = false;
					Debug.Log("This is level 1: ");
				}
			}

			else
			{
				GUI.DrawTexture(new Rect(SW * 0.385f, SH * 0.079f, SW * 0.28f, SH * 0.17f), leveltex2);
			}
		}
	}

	/// <summary>
	/// Sets the indicator style and starts it, then waits zero seconds; nothing in this method
	/// stops the indicator.
	/// </summary>
	public IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}

	public void Main()
	{
	}
}
