/*
 * Drags objects across the horizontal plane with Fire1. A press casts a ray from this object's
 * camera, and the hit transform is then moved in x and z with the ray origin while its height is
 * kept. Release lets it go.
 */
using System;
[Serializable]
public class touc : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform @object;
    private UnityEngine.Vector3 offSet;

    public virtual void Update()
    {
        UnityEngine.Ray ray = GetComponent<UnityEngine.Camera>().ScreenPointToRay(UnityEngine.Input.mousePosition);
        if (UnityEngine.Input.GetButtonDown("Fire1"))
        {
            if (!@object)
            {
                UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
                if (UnityEngine.Physics.Raycast(ray, out hit, float.PositiveInfinity))
                {
                    @object = hit.transform;
                    // The offset keeps the grab point from jumping. An object at (5,0,5) and a ray
                    // origin at (4,10,3) give an offset of (1,-10,2).
                    offSet = @object.position - ray.origin;
                }
            }
        }
        else
        {
            if (UnityEngine.Input.GetButtonUp("Fire1")) @object = null;
        }

        // Only x and z follow the pointer, so the object slides at its current height.
        if (@object) @object.position = new UnityEngine.Vector3(ray.origin.x + offSet.x, @object.position.y, ray.origin.z + offSet.z);
    }
}
