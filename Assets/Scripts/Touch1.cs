/*
 * Moves the player a small step up or down once for each new touch that starts on the assigned GUI
 * texture.
 */
using UnityEngine;

public class Touch1 : MonoBehaviour {

	public GameObject player;
	public GUITexture shootTextureRight;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.touchCount > 0) {
			if (shootTextureRight.HitTest (Input.GetTouch (0).position)) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					Vector2 touch = Input.GetTouch (0).position;
					// Touch y counts from the bottom, so lower-half touches move up; a touch
					// exactly at mid-height moves nothing.
					if (touch.y < Screen.height / 2f) {
						player.transform.Translate (Vector3.up * 0.5f * Time.deltaTime);
					} else if (touch.y > Screen.height / 2f) {
						player.transform.Translate (Vector3.down * 0.5f * Time.deltaTime);
					}
				}
			}
		}
	}
}
