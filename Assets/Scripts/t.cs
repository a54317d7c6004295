/*
 * Moves touchGesture so that its pixel inset's position follows the first touch's screen
 * coordinates, while its width and height stay unchanged.
 */
using System;
[Serializable]
public class t : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUITexture touchGesture;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.touchCount > 0)
        {
            UnityEngine.Touch touch = UnityEngine.Input.touches[0];
            // Only the Moved phase repositions it, so a touch that has just begun or is held still
            // leaves it in place.
            if (touch.phase == UnityEngine.TouchPhase.Moved) touchGesture.pixelInset = new UnityEngine.Rect(touch.position.x, touch.position.y, touchGesture.pixelInset.width, touchGesture.pixelInset.height);
        }
    }
}
