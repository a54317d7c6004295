/*
 * Shows the game-over panel. OnGUI polls the static DamageManager1.isGameOver. Once it is set,
 * OnGUI hides carScript, draws the panel and its two buttons, and schedules delay2, which freezes
 * time 1.5 s later. Start undoes a previous freeze by restoring timeScale to 1 and clearing the
 * flag. The buttons load scene 0 or reload the current scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameOverScript : MonoBehaviour {
	
	public Texture GameOver;	
	public GUISkin guiSkin;
	
	/// <summary>
	/// The screen size is read once, when the component is created. The panel at 1920×1080 is drawn
	/// at x 480, y 108, with size 960×864.
	/// </summary>
	private float SW = Screen.width;	
	private float SH = Screen.height;
	
	public AudioClip buttonClick;
	
	public GameObject carScript;
	
	public bool gameoverbool = true;
	
	// Initialization
	public void Start () {
		carScript.SetActive(true);
		Time.timeScale = 1;
		DamageManager1.isGameOver = false;
	}

	public void Update () {
		
	}
	
	public void OnDeath () {
		// gameoverbool makes the GameOver pref get written once per instance, even though OnDeath
		// runs on every GUI event.
		if(gameoverbool){
			PlayerPrefs.SetInt("GameOver",1);
			gameoverbool = false;
		}
		guiSkin.customStyles[0].fontSize = Screen.width/10;
		GUI.DrawTexture(new Rect(SW*0.25f, SH*0.1f, SW*0.5f, SH*0.8f), GameOver);
		if(GUI.Button(new Rect(SW*0.33f, SH*0.35f, SW*0.32f, SH*0.1f), "", guiSkin.customStyles[3])) {
			StartCoroutine(Load());
			Application.LoadLevel(0);
			AudioListener.volume = 1;
			if(PlayerPrefs.GetString("SoundOn")=="True")
				GetComponent<AudioSource>().PlayOneShot(buttonClick, 2.0f);
		}
		if(GUI.Button(new Rect(SW*0.33f, SH*0.55f, SW*0.32f, SH*0.1f), "", guiSkin.customStyles[2])) {
			StartCoroutine(Load());
			Time.timeScale = 1;
			AudioListener.volume = 1;
			carScript.SetActive(true);
			Application.LoadLevel(Application.loadedLevel);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				GetComponent<AudioSource>().PlayOneShot(buttonClick, 2.0f);
		}
	}

	public void OnGUI () {
		// Set depth and skin for our menu
		GUI.skin = guiSkin;
		GUI.depth = 0;
		if (DamageManager1.isGameOver) {
			carScript.SetActive(false);
			OnDeath();
			// OnGUI runs several times per frame, so this queues many delay2 calls. The first one
			// to run freezes time and cancels the rest.
			Invoke("delay2",1.5f);
		}
	}
	
	public void delay2()
	{
		Time.timeScale = 0;
		CancelInvoke("delay2");
	}
	
	public IEnumerator Load(){
		// Handheld's activity indicator shows only on mobile builds. The coroutine then yields
		// once.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	    Handheld.StartActivityIndicator();
	    yield return new WaitForSeconds (0);

	}
}
