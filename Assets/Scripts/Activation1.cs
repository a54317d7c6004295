/*
 * Each frame, enables the marines Tracker and sets the static GunShooter.Shooting while the
 * "Enemy"-tagged object found at Start is nearer fighter than activationdistance, and switches
 * both off otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Activation1 : MonoBehaviour {
	public Tracker marines;
	public float activationdistance;
	public Transform target;
	private GameObject targetObj;
	public Transform fighter;
	
	    void  Start (){
		  // Both start off until the first in-range frame.
		  marines.enabled = false;		  
	    GunShooter.Shooting = false;
	    // Runs once, so target stays this object afterwards.
	    targetObj = GameObject.FindWithTag("Enemy");
	    target = targetObj.GetComponent<Transform>();
		}
	
	    void Update() 
	{
	    if (Vector3.Distance (target.position, fighter.position) < activationdistance) {
	      marines.enabled = true;
	      GunShooter.Shooting = true;

	    }
	    
	    else {
	      marines.enabled = false;
	      GunShooter.Shooting = false;
	    }
	  }
	}
