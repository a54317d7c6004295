/*
 * Empty behaviour with no state or per-frame logic of its own.
 */
using System;
[Serializable]
public class waypoint1 : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
