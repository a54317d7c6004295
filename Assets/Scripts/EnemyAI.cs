using UnityEngine;

[System.Serializable]
public class EnemyAI : MonoBehaviour {

	// This script allows you to use any model, even those without built-inc scripts
	public Transform target;        // Chase target, assigned in Start

	// Movement parameters
	public int moveSpeed = 3;
	/// <summary>
	/// rotationSpeed * deltaTime is a Slerp fraction. A value of 3 at 60 fps turns 5% of the
	/// remaining angle each frame.
	/// </summary>
	public int rotationSpeed = 3;
	public float range = 10f;
	public float range2 = 10f;
	public float stop;

	public GameObject car;
	 // Common to save CPU
	public Transform myTransform;
	
	void Awake() {
		myTransform = transform;
	}
	
	
	// Search for any object with tag="Player" and assisgn first found one to target
	// This avoid attaching a single target to the object and gives possibility to have
	// multiple enemies chasing multiple players
	public void Start ()
	{
		if (target == null) {
			target = GameObject.FindWithTag("Player").transform;
		}
	}
	
	public void Update () {
		if (target != null) {
			float distComputed=Vector3.Distance(myTransform.position, target.position);
			// Between range and range2 the enemy only turns. From stop up to range it turns and
			// moves. At stop or closer it only turns. With the defaults of 10 and 10, the first
			// band is exactly 10.
			if (distComputed <= range2 &&  distComputed >= range){
				
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed *Time.deltaTime);
			}
			else if (distComputed <= range &&   distComputed > stop) {
				
				// Rotate the enemy to face the target
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed *Time.deltaTime);
				
				// Move towards target
				myTransform.position += myTransform.forward*moveSpeed* Time.deltaTime;

			}
			
			else if (distComputed <= stop)
			{
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed *Time.deltaTime);
			}
		}
		
	}
}
