using UnityEngine;

public static class MiscUtils
{
	// Where value lies between rangeStart and rangeEnd, as 0..1.
	public static float ConstrainTimeRange(float value, float rangeStart, float rangeEnd)
	{
		if(rangeEnd == rangeStart)
			return value >= rangeEnd ? 1f : 0f;
		return Mathf.Clamp01((value - rangeStart) / (rangeEnd - rangeStart));
	}

	// The point at t along the line from (x1,y1) to (x2,y2); t is not clamped, curves may overshoot.
	public static Vector2 GetPointAlongALine2D(float x1, float y1, float x2, float y2, float t)
	{
		return new Vector2(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t);
	}

	// Puts root and every object under it on the named layer.
	public static void ChangeLayersRecursively(Transform root, string layerName)
	{
		root.gameObject.layer = LayerMask.NameToLayer(layerName);
		for(int i = 0; i < root.childCount; i++)
			ChangeLayersRecursively(root.GetChild(i), layerName);
	}
}
