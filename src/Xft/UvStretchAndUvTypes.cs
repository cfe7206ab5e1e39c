/*
 * Declares UV stretch directions and UV animation modes, with Vertical and None as zero defaults.
 */
using UnityEngine;

namespace Xft{
    public enum UV_STRETCH
    {
        Vertical = 0,
        Horizontal,
    }

    public enum UVTYPE
    {
        None = 0,
        TextureSheetAnimation,
        UVScroll,
        UVScale,
    }
}
