using UnityEngine;

/// <summary>
/// Plain data for one painting on the level-select screen, with no MonoBehaviour, so it lives
/// inside whatever holds it.
/// </summary>
public class PaintingInfo
{
	public string filename;	// file name of the painting (.jpg) to show as preview
	
	public string title;	// the title of the painting
	
	public bool requiresMarksMode;	// does the user need to have unlocked marks mode to paint this painting?
	
	public float xPos;	// the xPos of the center of the frame, used for scrolling
	
	public bool wasPreviouslyBeaten;	// has the player beaten this level before? Set at runtime. Don't set here.
	
	
	
	/// <summary>
	/// Written as 0 to 1, so 0.5 puts the object halfway up the glass.
	/// </summary>
	public float yPercentage = 0.5f;	// the percentage the gameObject should offset from bottom of glass to top of glass (on the glass).
	public int bitmapSizeX = 5;	// how many wide a bitmap of this size will end up being
	public int bitmapSizeY = 5;	// how many tall a bitmap of this size will end up being
}
