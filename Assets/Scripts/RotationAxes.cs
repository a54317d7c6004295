/*
 * Lists the mouse axes a look control may rotate around.
 */
using System;
[Serializable]
public enum RotationAxes
{
    MouseXAndY = 0,
    MouseX = 1,
    MouseY = 2,
}
