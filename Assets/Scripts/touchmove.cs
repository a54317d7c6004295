/*
 * Places this object's GUITexture at a fixed 134x40 pixel inset whose corner is at (0,350). It
 * then logs a message for each touch that begins inside that texture.
 */
using System;
[Serializable]
public class touchmove : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUITexture gui;

    public virtual void Start()
    {
        gui = GetComponent<UnityEngine.GUITexture>();
        UnityEngine.Rect position = new UnityEngine.Rect(0F, 350F, 134F, 40F);
        GetComponent<UnityEngine.GUITexture>().pixelInset = position;
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.touchCount > 0)
        {
            // Every active touch is tested, so a second finger landing on the texture is caught
            // too.
            for (int i = 0; i < UnityEngine.Input.touchCount; i++)
            {
                UnityEngine.Touch touch = UnityEngine.Input.GetTouch(i);
                // HitTest takes screen coordinates, which touch.position already supplies.
                if (touch.phase == UnityEngine.TouchPhase.Began && GetComponent<UnityEngine.GUITexture>().HitTest(touch.position)) UnityEngine.Debug.Log("logged");
            }
        }
    }
}
