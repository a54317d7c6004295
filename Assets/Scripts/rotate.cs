using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {



		// Turning is allowed only when moving slower than 1 unit per second.
		if (this.GetComponent<Rigidbody> ().velocity.magnitude < 1) {
		if (Input.GetKey (KeyCode.LeftArrow)) {
			// Seven degrees per frame, so turn speed depends on frame rate.
			transform.Rotate (new Vector3 (0, -7, 0));
		}

			if (Input.GetKey (KeyCode.RightArrow)) {
			transform.Rotate (new Vector3(0, 7, 0));
			}
		}

	}
}
