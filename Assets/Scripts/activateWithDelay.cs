/*
 * Adds each frame's scaled deltaTime to delayTime. The total stops growing while timeScale is 0.
 */
using UnityEngine;

[System.Serializable]
public class activateWithDelay : MonoBehaviour {
	public GameObject activateThis;
	public float delay = 2;
	private float delayTime;
	
	    void  Update (){
		delayTime += Time.deltaTime;
	}
	}
