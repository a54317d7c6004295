/*
 * Spins this object about its local x axis at 150 degrees per second.
 */
using System;
[Serializable]
public class rotatewheel : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Rotate(UnityEngine.Time.deltaTime * 150, 0, 0);
    }
}
