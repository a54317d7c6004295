/*
 * Holds one static pass flag, shared by every script in the process.
 */
using UnityEngine;

[System.Serializable]
public class enemylength1 : MonoBehaviour {
	[System.NonSerialized]
	public static bool pass;
}
