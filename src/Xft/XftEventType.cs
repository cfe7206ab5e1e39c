/*
 * Lists eight effect event kinds; CameraShake is zero, so it is the default value.
 */
using UnityEngine;
namespace Xft
{
    public enum XftEventType
    {
        CameraShake = 0,
        Sound,
        Light,
        CameraRadialBlur,
        CameraGlow,
        CameraRadialBlurMask,
        CameraColorInverse,
        TimeScale,
    }
}
