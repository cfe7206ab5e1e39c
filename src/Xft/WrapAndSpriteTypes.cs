/*
 * Declares three WRAP_TYPE modes and four STYPE values, with CLAMP and BILLBOARD as zero defaults.
 */
using UnityEngine;

namespace Xft
{
public enum WRAP_TYPE
{
    CLAMP = 0,
    LOOP,
    REVERSE,
}

public enum STYPE
{
	BILLBOARD = 0,
	BILLBOARD_SELF,
	XY,
	BILLBOARD_Y,
}
}
