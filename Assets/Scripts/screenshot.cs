using UnityEngine;

public class screenshot : MonoBehaviour {

	// Use this for initialization
	private int i;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Held key saves every frame, at double resolution.
		if (Input.GetKey (KeyCode.Z)) {
			Application.CaptureScreenshot ("ScreenShot" + i + ".png", 2);
			i++;
		}
	
	}
}
