/*
 * Moves an object back and forth between target and target2, and counter picks the leg: 1 heads to
 * target, 2 to target2. On each frame the active leg steps the transform straight toward its point
 * by speed·deltaTime. It turns the object toward that point, keeping only yaw. It also pushes the
 * Rigidbody forward by localSpeed through MovePosition and marks it kinematic. When the object
 * reaches a point, counter flips, so the next frame heads to the other point.
 */
using UnityEngine;

[System.Serializable]
public class AICAr : MonoBehaviour {
	public Transform target;
	public Transform target2;
	public Transform target3;
	private Transform _me;
	private int counter = 1;
	public float localSpeed = 4.0f;
	public float speed;
	void Start () {
		if (!_me)
			_me = transform;
	}
	void Update () {
		if (counter == 1)
		{
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target.position, step);
			// A Slerp factor of deltaTime*9 covers a fixed share of the remaining turn each frame.
			// At 60 fps that share is 0.15, so a sharp turn eases in over several frames.
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			Vector3 moveDirection = _me.TransformDirection(new Vector3 (0, 0, localSpeed ));
			GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + moveDirection * Time.deltaTime);
			GetComponent<Rigidbody>().isKinematic = true;
		}
		// Unity's Vector3 == treats points closer than about 1e-5 as equal. MoveTowards lands
		// exactly on the target once step is larger than the remaining distance, and that is what
		// lets this test match.
		if (transform.position == target.transform.position)
			counter = 2;
		
		if (counter == 2)
		{
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target2.position, step);
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target2.position - _me.position), Time.deltaTime*9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			
			Vector3 moveDirection = _me.TransformDirection(new Vector3 (0, 0, localSpeed ));
			GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + moveDirection * Time.deltaTime);
			GetComponent<Rigidbody>().isKinematic = true;
		}
		if (transform.position == target2.transform.position)
			counter = 1;
		
		if (counter == 3)
		{
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target2.position, step);
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target3.position - _me.position), Time.deltaTime*9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			
			Vector3 moveDirection = _me.TransformDirection(new Vector3 (0, 0, localSpeed ));
			GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + moveDirection * Time.deltaTime);
			GetComponent<Rigidbody>().isKinematic = true;
		}
		if (transform.position == target3.transform.position)
			counter = 2;
	}
}
