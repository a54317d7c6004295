/*
 * Finds which object carrying searchTag lies closest to otherTrans on the horizontal plane,
 * keeping the result in nearestObj. The list is gathered once in Start, so objects tagged later
 * are never considered.
 */
using System;
[Serializable]
public class nearest : UnityEngine.MonoBehaviour
{
    public string searchTag;
    public float nearestDistanceSqr;
    public UnityEngine.GameObject[] taggedGameObjects;
    public UnityEngine.Transform nearestObj;
    public UnityEngine.Transform otherTrans;

    /// <summary>
    /// The list is filled here, once searchTag holds its inspector value; a constructor may not
    /// call the engine.
    /// </summary>
    public virtual void Start()
    {
        taggedGameObjects = UnityEngine.GameObject.FindGameObjectsWithTag(searchTag);
    }

    /// <summary>
    /// Rescans the whole tag list each frame and returns the winner as well as storing it in
    /// nearestObj.
    /// </summary>
    public virtual UnityEngine.Transform Update()
    {
        // Resetting to infinity lets any object, however far, replace last frame's choice.
        nearestDistanceSqr = float.PositiveInfinity;
        foreach (UnityEngine.GameObject go in taggedGameObjects)
        {
            UnityEngine.Vector3 objPos = go.transform.position;
            // The object's own y is reused, so height is ignored. An object at (3,5,4) with
            // otherTrans at the origin gives 25, a distance of 5.
            float distanceSqr = (objPos - new UnityEngine.Vector3(otherTrans.position.x, objPos.y, otherTrans.position.z)).sqrMagnitude;
            if (distanceSqr < nearestDistanceSqr)
            {
                nearestObj = go.transform;
                nearestDistanceSqr = distanceSqr;
            }
        }

        // With an empty list, nearestObj keeps its earlier value.
        return nearestObj;
    }

    public nearest()
    {
        nearestDistanceSqr = float.PositiveInfinity;
    }

}
