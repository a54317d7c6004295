/*
 * Holds its own static Shooting flag, separate from GunShooter's, shared process-wide.
 */
using UnityEngine;

[System.Serializable]
public class GunShooter1 : MonoBehaviour {
	[System.NonSerialized]
	public static bool Shooting;
}
