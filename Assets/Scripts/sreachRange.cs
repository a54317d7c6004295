/*
 * Each frame enables the Tracker and the static GunShooter.Shooting flag while the "Enemy"-tagged
 * target is within myLight's range, and disables both otherwise.
 */
using System;
[Serializable]
public class sreachRange : UnityEngine.MonoBehaviour
{
    public Tracker marines;
    public float attackdis;
    public UnityEngine.GameObject myLight;
    public UnityEngine.Light s;
    public UnityEngine.Transform target;
    private UnityEngine.GameObject targetObj;

    public virtual void Start()
    {
        marines.enabled = false;
        GunShooter.Shooting = false;
        // FindWithTag returns one object, found only at start, so other enemies are never checked.
        targetObj = UnityEngine.GameObject.FindWithTag("Enemy");
        target = targetObj.GetComponent<UnityEngine.Transform>();
        s = myLight.GetComponent<UnityEngine.Light>();
    }

    public virtual void Update()
    {
        // This uses full 3D distance. With a range of 10, a target 9.5 units away turns shooting
        // on.
        if (UnityEngine.Vector3.Distance(transform.position, target.position) < s.range)
        {
            marines.enabled = true;
            GunShooter.Shooting = true;
        }
        else
        {
            marines.enabled = false;
            GunShooter.Shooting = false;
        }
    }
}
