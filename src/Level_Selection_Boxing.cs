/*
 * Level select screen: a full-screen background with a large button that loads scene 1 and a small
 * one that sets Level1 and Level2 to 1; Escape loads scene 0.
 */
using UnityEngine;

[System.Serializable]
public class Level_Selection_Boxing : MonoBehaviour {

	public Texture levelbg;
	public GUISkin mySkin;
	
	/// <summary>
	/// Cached once in Start, so the layout does not follow later resolution changes.
	/// </summary>
	private float SW;
	private float SH;
	
	void Start ()
	{
		SW = Screen.width;
		SH = Screen.height;
	}

	void Update ()
	{
	
	}
	
	void OnGUI()
	{
		GUI.skin = mySkin;
		
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel(0);

		GUI.DrawTexture(new Rect(0,0,SW,SH),levelbg);
		
			if(GUI.Button(new Rect(SW*0.125f,SH*0.305f,SW*0.754f,SH*0.562f), "", mySkin.customStyles[1]))
				Application.LoadLevel(1);
				
			
			if(GUI.Button(new Rect(SW*0.900f,SH*0.578f,SW*0.08f,SH*0.13f), "", mySkin.customStyles[6]))
			{
				PlayerPrefs.SetInt("Level1",1);
				PlayerPrefs.SetInt("Level2",1);
			}
	}
}
