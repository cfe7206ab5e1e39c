using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-character setup for an animated room character and its voice bubble.
/// </summary>
public class RoomCharacterInfo
{
	
	
	/// <summary>
	/// A z of -5 keeps the character in front of things at z 0.
	/// </summary>
	public Vector3 myPosition = new Vector3(0f,0f,-5f);
	
	public Vector3 myScale;	// holds the characters scale, multiply the holdingObject by this!
	
	public SkeletonDataAsset mySkeletonDataAsset;	// the character's SkeletonDataAsset - is SET in the prefab!
	
	public List< string > animationStringsPlayOrder = new List<string>();	// an ordered list of every animation this character can do!
	
	
	/// <summary>
	/// 0.75 plays the animations at three quarters of normal speed.
	/// </summary>
	public float timeScale = 0.75f;	// how fast this character's anims are playing overall, does not affect blending!
	
	
	public Vector3 voiceBubblePos = new Vector3(0f,0f,0f);
	
	public Vector3 voiceBubbleScale = new Vector3(1f, 1f, 1f);
	
	
	
	public float portraitScaleXPosPercent = 0.7f;
	
	public float scootBorderLandscapePercent = 0.1f;
	
	public float scootBorderPortraitPercent = 0.1f;
	
	
}//end RoomCharacterInfo
