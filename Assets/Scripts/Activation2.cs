/*
 * Each frame, finds an object tagged Enemy and measures its distance to fighter. Within
 * activationdistance, it enables the marines Tracker and sets the static GunShooter1.Shooting.
 * Beyond that distance it turns both off. Start begins with both off.
 */
using UnityEngine;

[System.Serializable]
public class Activation2 : MonoBehaviour {
	public Tracker marines;
	public float activationdistance;
	public Transform target;
	private GameObject targetObj;
	public Transform fighter;
	
	    void  Start (){
		  marines.enabled = false;		  
	    GunShooter1.Shooting = false;
	    targetObj = GameObject.FindWithTag("Enemy");
	    if(targetObj != null)
	    	target = targetObj.GetComponent<Transform>();
		}
	
	    void Update() 
	{
		// The search repeats every frame, so target follows whichever Enemy is found. If none is
		// found, target keeps its last value.
		targetObj = GameObject.FindWithTag("Enemy");
	    if(targetObj != null)
	    	target = targetObj.GetComponent<Transform>();
	    // A distance exactly equal to activationdistance counts as in range.
	    if (Vector3.Distance (target.position, fighter.position) <= activationdistance) {
	      marines.enabled = true;
	      GunShooter1.Shooting = true;
	    }
	    if (Vector3.Distance (target.position, fighter.position) > activationdistance){
	      marines.enabled = false;
	      GunShooter1.Shooting = false;
	    }
	  }
	}
