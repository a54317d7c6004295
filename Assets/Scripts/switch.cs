/*
 * Empty behaviour, and the @ prefix lets the keyword switch serve as the class name.
 */
using System;
[Serializable]
public class @switch : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
