/*
 * Same handover as radius, except that the EnemyAI is switched on when a "shield"-tagged collider
 * enters. It is switched off only when a "cube"-tagged collider leaves.
 */
using System;
[Serializable]
public class radius1 : UnityEngine.MonoBehaviour
{
    public EnemyAI ch;
    public AICarScript AI;

    public virtual void Start()
    {
        // The EnemyAI begins disabled until the first qualifying entry.
        ch.enabled = false;
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.tag == "shield")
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
