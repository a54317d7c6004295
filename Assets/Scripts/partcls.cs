/*
 * Spawns explosionPrefab, unrotated, at this object's position whenever something tagged "Player"
 * collides with it. The object itself remains.
 */
using System;
[Serializable]
public class partcls : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform explosionPrefab;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        if (collision.gameObject.tag == "Player") UnityEngine.Object.Instantiate(explosionPrefab, transform.position, UnityEngine.Quaternion.identity);
    }
}
