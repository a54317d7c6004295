/*
 * Turns PlayerPrefs flags into ad calls: code elsewhere sets GameOver, Pause or LevelClear to 1,
 * and the next Update shows an ad and resets that flag.
 */
using UnityEngine;
using AdmobAssets.AdmobTapIS2B;

public class adscript : MonoBehaviour {

	public AdmobVNTIS_Interstitial x;
	public Unity_Add un;

	// Use this for initialization
	void Start () {
		
		// PlayerPrefs persist between sessions, so clearing the flags stops stale values from
		// firing ads at launch.
		PlayerPrefs.SetInt ("GameOver", 0);
		PlayerPrefs.SetInt ("Pause", 0);
		PlayerPrefs.SetInt ("LevelClear", 0);
	}
	
	// Update is called once per frame
	void Update () {


		if (PlayerPrefs.GetInt ("GameOver") == 1) {
			un.ShowUnityAdd ();
			PlayerPrefs.SetInt ("GameOver", 0);
		}
		if (PlayerPrefs.GetInt ("Pause") == 1) {
			x.showInterstitial ();
			PlayerPrefs.SetInt ("Pause", 0);
		}
		if (PlayerPrefs.GetInt ("LevelClear") == 1) {
			x.showInterstitial ();
			PlayerPrefs.SetInt ("LevelClear", 0);
		}
		
	}
}
