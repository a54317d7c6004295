/*
 * Moves the player a small step for each touch that begins on the GUI texture, up in the lower
 * half and down in the upper half.
 */
using UnityEngine;

public class Touch2 : MonoBehaviour {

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
					if (touch.y < Screen.height / 2f) {
						// The step applies only on the Began frame, so at 60 fps one tap moves
						// 0.5/60, about 0.008 units.
						player.transform.Translate (Vector3.up * 0.5f * Time.deltaTime);
					} else if (touch.y > Screen.height / 2f) {
						player.transform.Translate (Vector3.down * 0.5f * Time.deltaTime);
					}
				}
			}
		}
	}
}
