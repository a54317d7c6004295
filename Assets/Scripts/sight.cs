/*
 * Holds a view angle of 110 degrees by default and a player-in-sight flag. The class itself does
 * nothing with them.
 */
using System;
[Serializable]
public class sight : UnityEngine.MonoBehaviour
{
    public float fieldOfViewAngle;
    public bool playerInSight;

    public sight()
    {
        fieldOfViewAngle = 110F;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
