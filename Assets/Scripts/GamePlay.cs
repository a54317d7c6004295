/*
 * Runs the in-game pause HUD. OnGUI first lets Pause check the pause button and the Escape key. If
 * the static isPause is set, it then draws the pause dialog, and it runs a second pause check.
 * Pausing sets timeScale to 0 and mutes AudioListener. From the dialog, Resume restores time,
 * audio and carScript. Restart reloads the current scene, and the menu button loads scene 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GamePlay : MonoBehaviour {
	
	
	public Texture texPause;	
	public GUISkin guiSkin;
	
	private float SW = Screen.width;	
	private float SH = Screen.height;
	
	public Texture Paused;
	
	public AudioClip buttonClick;
	
	/// <summary>
	/// Because isPause is static, one value is shared by all instances and readable without a
	/// reference. Start clears it whenever a GamePlay starts.
	/// </summary>
	[System.NonSerialized]
	public static bool isPause;
	
	public GameObject carScript;
	
	// Initialization
	public void Start () {
		isPause = false;
		carScript.SetActive(true);
	}

	public void Pause () {
		// Escape or the pause button pauses. Unlike the check at the end of OnGUI, this one also
		// disables carScript. GUI calls work only inside OnGUI, so OnGUI calls this.
		if(GUI.Button(new Rect(SW*0.06f, SH*0.37f, SH*0.108f, SH*0.108f), texPause, guiSkin.customStyles[0]) || Input.GetKeyDown(KeyCode.Escape)) {	
			PlayerPrefs.SetInt("Pause",1);
			Time.timeScale = 0;
			carScript.SetActive(false);
			isPause = true;
			if(PlayerPrefs.GetString("SoundOn")=="True")
				GetComponent<AudioSource>().PlayOneShot(buttonClick, 2.0f);
			AudioListener.volume = 0.0f;
		}
	}
	
	public void DrawPauseDialog () {
		// While the dialog is open, timeScale is forced back to 0 on every GUI event.
		Time.timeScale = 0;
		guiSkin.customStyles[0].fontSize = Screen.width/10;
		GUI.DrawTexture(new Rect(SW*0.25f, SH*0.1f, SW*0.5f, SH*0.8f), Paused);
		
		// In screen order the dialog buttons are Resume at 0.30, Restart at 0.44 and the main menu
		// at 0.58 of the height.
		if(GUI.Button(new Rect(SW*0.33f, SH*0.58f, SW*0.32f, SH*0.1f), "", guiSkin.customStyles[3])) {
			StartCoroutine(Load());
			Application.LoadLevel(0);
			AudioListener.volume = 1;
			if(PlayerPrefs.GetString("SoundOn")=="True")
				GetComponent<AudioSource>().PlayOneShot(buttonClick, 2.0f);
		}
		if(GUI.Button(new Rect(SW*0.33f, SH*0.3f, SW*0.32f, SH*0.1f), "", guiSkin.customStyles[1])) {			
			Time.timeScale = 1;
			carScript.SetActive(true);
			isPause = false;
			if(PlayerPrefs.GetString("SoundOn")=="True")
				GetComponent<AudioSource>().PlayOneShot(buttonClick, 2.0f);
			AudioListener.volume = 1;
		}
		if(GUI.Button(new Rect(SW*0.33f, SH*0.44f, SW*0.32f, SH*0.1f), "", guiSkin.customStyles[2])) {
			Time.timeScale = 1;
			StartCoroutine(Load());
			carScript.SetActive(true);
			AudioListener.volume = 1;
			Application.LoadLevel(Application.loadedLevel);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				GetComponent<AudioSource>().PlayOneShot(buttonClick, 2.0f);
		}
	}

	public void OnGUI () {
		Pause();
		// Set depth and skin for our menu
		if (isPause) {
			DrawPauseDialog();
			
		}
		// Lower GUI depth draws on top, so GameOverScript's depth 0 overlay covers this HUD at
		// depth 1.
		GUI.depth = 1;

		if(GUI.Button(new Rect(SW*0.06f, SH*0.37f, SH*0.108f, SH*0.108f), texPause, guiSkin.customStyles[0]) || Input.GetKeyDown(KeyCode.Escape)) {
			
			PlayerPrefs.SetInt("Pause",1);
			Time.timeScale = 0;
			isPause = true;
			if(PlayerPrefs.GetString("SoundOn")=="True")
				GetComponent<AudioSource>().PlayOneShot(buttonClick, 2.0f);
			AudioListener.volume = 0.0f;
		}
	}
	
	public IEnumerator Load(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	    Handheld.StartActivityIndicator();
	    yield return new WaitForSeconds (0);

	}
}
