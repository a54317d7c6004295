/*
 * Draws three on-screen buttons that forward taps to the ad components assigned in the inspector.
 */
using UnityEngine;
using AdmobAssets.AdmobTapIS2B;
using UnityEngine.SceneManagement;

public class Test : MonoBehaviour {

	public Unity_Add un;
	public AdmobVNTIS ban;
	public AdmobVNTIS_Interstitial inter;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnGUI(){
		// GUI rects use top-left pixel coordinates, which places the 150-pixel buttons in one row.
		if (GUI.Button (new Rect (100, 10, 150, 150), "Unity Add")) {
			un.ShowUnityAdd ();
		}
		if (GUI.Button (new Rect (400, 10, 150, 150), "Interstitial")) {
			inter.showInterstitial ();
		}
		if (GUI.Button (new Rect (700, 10, 150, 150), "Hide Banner")) {
			ban.hideBanner ();
		}
	}
}
