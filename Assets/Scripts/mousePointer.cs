/*
 * Hides the system cursor and, on each GUI pass, draws a 32-pixel texture where this object
 * appears through the camera on the Enemy-tagged object.
 */
using UnityEngine;
using AdmobAssets.AdmobTapIS2B;

public class mousePointer : MonoBehaviour {

	public Texture2D cursorImage;
	public Transform myTransform;
	private Camera myCamera;
	private int cursorWidth=32;
	private int cursorHeight=32;

	// Use this for initialization
	void Start () {
		
		myTransform = GameObject.FindWithTag ("Enemy").GetComponent<Transform> ();
		myCamera = GameObject.FindWithTag ("Enemy").GetComponent<Camera> ();
		// This overwrites the Enemy transform fetched above, so the drawn position follows this
		// object.
		myTransform = transform;
		Cursor.visible = false;
	}
	
	// Update is called once per frame
	void Update () {

		myTransform = GameObject.FindWithTag ("Enemy").GetComponent<Transform> ();
		myCamera = GameObject.FindWithTag ("Enemy").GetComponent<Camera> ();
		myTransform = transform;
		Cursor.visible = false;
	}

	void OnGUI(){
		Vector3 point = myCamera.WorldToScreenPoint (myTransform.position);
		// Screen points count y from the bottom and GUI rects from the top, so on a 1080-pixel
		// screen y 900 becomes 180.
		point.y = Screen.height - point.y;
		GUI.DrawTexture (new Rect (point.x*0.533f, point.y*0.19f, cursorWidth, cursorHeight), cursorImage);

	}
}
