using UnityEngine;

public class PictureframeClass : MonoBehaviour
{
	
	public string filename;
	
	public string title;
	
	public float xPos;
	
	public int index;
		
	public bool wasPaintedBefore;
	
	public int beatenNormal;
	public int beatenPro;
	public int beatenMaster;
	
	public bool requiresMarksMode;
	
	
	private tk2dUIItem myTk2dUiItem;
	
	private GameObject myHolderOfStuffToScale;
	
	
	private LevelSelectManager levelSelectManager;
	
	
	
	
	public float yPercentage = 0.5f;	// the percentage the gameObject should offset from bottom of glass to top of glass (on the glass).
	
	public int bitmapSizeX = 5;	// how many wide a bitmap of this size will end up being
	
	public int bitmapSizeY = 5;	// how many tall a bitmap of this size will end up being
	
	
	
	
	
	void Awake ()
	{
		
		myTk2dUiItem = this.gameObject.GetComponent<tk2dUIItem>();
		
		
		myHolderOfStuffToScale = this.transform.FindChild ("HolderOfStuffToScale").gameObject;
		
		myHolderOfStuffToScale.transform.localScale = new Vector3 (1f, 1f, 1f);
		
		
		
		if( Application.loadedLevelName == "LevelSelect_tk2d" )
		{
			
			levelSelectManager = GameObject.Find ("LevelSelectManager").GetComponent <LevelSelectManager>();
			
		}//end if(Application.loadedLevelName == LevelSelect_tk2d")
		
		
		
	}//end Awake()
	
	
	
	
	
	
	void OnEnable()
	{
		
		myTk2dUiItem.OnClick += RespondToClick;
		
	}//end OnEnable()
	
	
	
	
	void OnDisable()
	{
		
		myTk2dUiItem.OnClick -= RespondToClick;
		
	}//end OnDisable()
	
	
	
	
	void OnDestroy()
	{
		
		levelSelectManager = null;
		
	}//end OnDestroy()
	
	
	
	
	/// <summary>
	/// Each guard returns before anything changes, so a refused click leaves no frame chosen and
	/// plays no sound.
	/// </summary>
	void RespondToClick()
	{
		
		if( levelSelectManager.levelSelectState != LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING )
		{
			
			//we should not accept input right now because it's not normal menu mode
			return;
			
		}//end if(levelSelectManager.levelSelectState != LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING )
		
		
		
		// Momentum of 0.05 or more in either direction counts as scrolling, so a drag that ends
		// over a frame does not select it.
		if( Mathf.Abs( levelSelectManager.scrollCameraScript.momentum ) >= 0.05f )
		{
			
			//we're scrolling around too fast to accept this input
			return;
			
		}//end if(Mathf.Abs(levelSelectManager.scrollCameraScript.momentum) >= 0.05f)
		
		
		
		// Only one frame may be chosen at a time; this stays set until the manager clears it.
		if( levelSelectManager.currentlyChosenPictureframe )
		{
			
			//just return - we've already touched a pictureframe this "round", it's currently raised up to front of screen
			return;
			
		}//end if(levelSelectManager.currentlyChosenPictureframe )
		
		
		
		
		if( levelSelectManager.voiceBubbleForArtistTalking.activeSelf )
		{
			
			//just return - the artist's voicebubble is on, so we can't click!
			return;
			
			
			
		}//end if(levelSelectManager.voiceBubbleForArtistTalking.activeSelf)
		
		
		
		
		
		// Set before the delayed call so that further clicks during the 0.12 second pulse are
		// refused.
		levelSelectManager.currentlyChosenPictureframe = this;
		
		
		
		ScaleUp_HolderOfStuffToScale();
		
		// The name must match the method exactly, since Invoke looks it up by string and fails
		// silently otherwise.
		Invoke ("ScaleDown_HolderOfStuffToScale_And_FocusOnPainting", 0.12f);
		
		
		DarkTonic.MasterAudio.MasterAudio.PlaySound( "buttonB" );
		
		
	}//end RespondToClick()
	
	
	
	
	public void ScaleUp_HolderOfStuffToScale()
	{
		
		// Scales from the current size, so 1.0 becomes 1.05; only the reset to 1 afterwards stops
		// repeated calls from compounding.
		myHolderOfStuffToScale.transform.localScale = new Vector3( myHolderOfStuffToScale.transform.localScale.x*1.05f, myHolderOfStuffToScale.transform.localScale.y*1.05f, myHolderOfStuffToScale.transform.localScale.z );
		
		
		levelSelectManager.saveStickyNoteSprite.transform.localScale = new Vector3( levelSelectManager.saveStickyNoteSprite.transform.localScale.x*1.05f, levelSelectManager.saveStickyNoteSprite.transform.localScale.y*1.05f, levelSelectManager.saveStickyNoteSprite.transform.localScale.z);
		
		
	}//end ScaleUp_HolderOfStuffToScale()
	
	
	
	
	public void ScaleDown_HolderOfStuffToScale_And_FocusOnPainting()
	{
		
		// Reset to exactly 1 rather than divided by 1.05, so rounding cannot drift over many
		// clicks.
		myHolderOfStuffToScale.transform.localScale = new Vector3 (1f, 1f, 1f);
		
		
		levelSelectManager.saveStickyNoteSprite.transform.localScale = new Vector3( 1f, 1f, 1f);
		
		
		levelSelectManager.FocusOnChosenPainting();	// added this here instead of in RespondToClick(), as we now scale up and down.
		
		
	}//end ScaleDown_HolderOfStuffToScale_And_FocusOnPainting()
	
	
	
	
}//end PictureframeClass
