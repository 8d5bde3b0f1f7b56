/*
 * Splits the screen into two full-height buttons: the left half loads scene 1 and the right half
 * loads scene 7.
 */
using UnityEngine;

[System.Serializable]
public class Match_Selection : MonoBehaviour {
	
	public GUISkin guiSkin;

	void Start () 
	{

	}
	
	void Update () 
	{

	}
	
	void OnGUI()
	{
		
		if(GUI.Button(new Rect(Screen.width*0,Screen.height*0.01f,Screen.width*0.5f,Screen.height*0.98f), "", guiSkin.customStyles[1]))
				Application.LoadLevel(1);

		
		if(GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.01f,Screen.width*0.5f,Screen.height*0.98f), "", guiSkin.customStyles[2]))
				Application.LoadLevel(7);
		
		
	}
}
