/*
 * Sets the static GunShooter1.Shooting flag every frame: on while fighter is nearer this object
 * than activationdistance, off otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Activation : MonoBehaviour {
	public Tracker marines;
	public float activationdistance;
	public GameObject target;
	private GameObject targetObj;
	public Transform fighter;
	
	    void  Start (){
	    GunShooter1.Shooting = false;
		target = GameObject.FindWithTag("Player");
		}
	
	    void Update() 
	{
	    // A distance equal to activationdistance counts as out of range.
	    if (Vector3.Distance (transform.position, fighter.position) < activationdistance) {
	      GunShooter1.Shooting = true;

	    }
	    
	    else {
	      GunShooter1.Shooting = false;
	    }
	  }
	}
