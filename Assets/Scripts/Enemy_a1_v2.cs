/*
 * Chases the static player Transform shared by every instance. Each frame it turns toward player
 * by a Slerp factor of rotation·deltaTime and moves forward at speed·2 units per second, which is
 * 12 with the default speed.
 */
using UnityEngine;


[System.Serializable]
public class Enemy_a1_v2 : MonoBehaviour {

	
	public float speed = 6.0f;
	public float rotation = 8.0f;
	
	// Object to follow
	[System.NonSerialized]
	public static Transform player;
	
	Transform target;
	Transform myTransform;
	
	public void Start () {
		
		myTransform = transform;
	}
	
	public void Update () {
		
		// The Unity object check is false when player is unset or destroyed, and then the enemy
		// stays still.
		if (player) {

				target = player;
		
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotation * Time.deltaTime);
		
				myTransform.position += myTransform.forward * speed * Time.deltaTime*2.0f;
		
			}
		
	}
}
