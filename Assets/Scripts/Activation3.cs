/*
 * Switches the car between the ch chase script and the AI path driver according to how far target
 * is from fighter. Closer than activationdistance turns chase on and path driving off. Otherwise
 * the reverse applies.
 */
using UnityEngine;

[System.Serializable]
public class Activation3 : MonoBehaviour {
	public EnemyAI ch;
	public AICarScript AI;
	public float activationdistance;
	public Transform target;
	private GameObject[] targetObj;
	public Transform fighter;
	
	    void  Start (){
	    
		if(GameObject.FindGameObjectsWithTag("Enemy").Length > 0){
	    targetObj = GameObject.FindGameObjectsWithTag("Enemy");
	    
		// Each pass overwrites target, so the loop ends holding the last Enemy in the returned
		// array.
		for (var i = 0; i < targetObj.Length; i ++ )
		
		    target = targetObj[i].GetComponent<Transform>();
		}
		}
	
	    void Update() 
	{
	    // The test is strict, so exactly at activationdistance the path driver stays active.
	    if (Vector3.Distance (target.position, fighter.position) < activationdistance) {
			ch.enabled = true;
			AI.enabled = false;
	    }
	    
	    else {
			ch.enabled = false;
			AI.enabled = true;
	    }
	  }
	}
