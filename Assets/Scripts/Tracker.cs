/*
 * Turns this object toward the first Enemy-tagged object in the XY plane, easing toward it but
 * accepting only directions within maxAngle degrees of its starting rotation.
 */
using UnityEngine;

public class Tracker : MonoBehaviour {
	GameObject targetObj;
	public Transform target;
	
	private Quaternion baseRotation;
	private Quaternion targetRotation;
	public float maxAngle = 35;
	
	// Use this for initialization
	void Start() {
		// Start needs an active Enemy-tagged object in the scene.
		targetObj = GameObject.FindWithTag("Enemy");
		target = targetObj.GetComponent<Transform>();
		baseRotation = transform.rotation;
		targetRotation = baseRotation;
		
	}
	
	// Update is called once per frame
	void Update() {
		Vector3 dir = target.transform.position - transform.position;
		dir.z = 0.0f;
		Quaternion lookRotation = Quaternion.LookRotation(dir);
		
		// Outside the cone the last in-range aim is kept as the goal.
		if (Quaternion.Angle(lookRotation, baseRotation) <= maxAngle) {
			targetRotation = lookRotation;
		}
		
		// Slerp by deltaTime*2 closes a fraction of the remaining gap each frame, about 3% at 60
		// fps.
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 2);
		
		
		
	}
}
