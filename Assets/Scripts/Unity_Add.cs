using UnityEngine;
using UnityEngine.Advertisements;

public class Unity_Add : MonoBehaviour {

	public string unityAdId;

	// Use this for initialization
	void Start () {



		Advertisement.Initialize (unityAdId);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowUnityAdd(){

		// Does nothing, without queueing, when no ad is ready.
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			Debug.Log ("Add displayed");

		}
	}
}
