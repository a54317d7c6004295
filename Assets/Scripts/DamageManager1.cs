/*
 * Holds one static isGameOver flag, shared process-wide; the host sets it.
 */
using UnityEngine;

[System.Serializable]
public class DamageManager1 : MonoBehaviour {
	[System.NonSerialized]
	public static bool isGameOver;
}
