/*
 * Holds one static Shooting flag, shared by every script in the process.
 */
using UnityEngine;

[System.Serializable]
public class GunShooter : MonoBehaviour {
	[System.NonSerialized]
	public static bool Shooting;
}
