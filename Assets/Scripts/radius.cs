/*
 * Hands control between two components. A "cube"-tagged collider entering the trigger turns the
 * EnemyAI on and the AICarScript off, and its leaving reverses both.
 */
using System;
[Serializable]
public class radius : UnityEngine.MonoBehaviour
{
    public EnemyAI ch;
    public AICarScript AI;

    public virtual void Start()
    {
        // The EnemyAI starts off, so it runs only while a cube-tagged collider is inside.
        ch.enabled = false;
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.tag == "cube")
        {
            print("trigger");
            ch.enabled = true;
            AI.enabled = false;
        }
    }

    public virtual void OnTriggerExit(UnityEngine.Collider other)
    {
        if (other.tag == "cube")
        {
            print("trigger");
            ch.enabled = false;
            AI.enabled = true;
        }
    }
}
