/*
 * Shows one grid cell as a tk2dSprite. SetImage records the cell's state and sets its colour,
 * sprite and depth. ChangeTextures switches the sprite pair the cell uses and reapplies the sprite
 * for the recorded state. Awake fetches the sprite component, and every method reads it.
 */
using UnityEngine;

public class GridcelScript : MonoBehaviour {

	public float flailAniDelay;
	public Vector2 flailAniPushDirVector = new Vector2();
	public Vector2 flailAniOrigPos = new Vector2();
	public float flailTimeProgress;

	public tk2dSprite myTk2dSprite;
	/// <summary>
	/// IDs looked up by sprite name; ChangeTextures replaces both with another texture set's pair.
	/// </summary>
	public int spriteId_painted;
	public int spriteId_x;
	
	/// <summary>
	/// Last state given to SetImage; ChangeTextures reads it to choose which sprite to reapply.
	/// </summary>
	public GameplayCommonStuff.GridcelStates myState;

	// Use this for initialization
	void Awake () {
	
		myTk2dSprite = gameObject.GetComponent<tk2dSprite>();

		SetImage(GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY);

		spriteId_painted = myTk2dSprite.GetSpriteIdByName("whiteBox_16x16");
		spriteId_x = myTk2dSprite.GetSpriteIdByName("gridcel_x_highDetail");
	}

	void OnDestroy() {
		myTk2dSprite = null;
	}

	public void SetImage(GameplayCommonStuff.GridcelStates theState) {	
	
		myState = theState;
	
		if (theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL) {
			
			myTk2dSprite.color = Color.black;
			
			// Swaps only away from the X sprite; any other sprite is left unchanged.
			if (myTk2dSprite.spriteId == spriteId_x) { ChangeToSpriteFull(); }
			
			// Full cells sit at z 0.8; the other two states use 1.0.
			transform.position = new Vector3(transform.position.x, transform.position.y, 0.8f);
			
		} else if (theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY) {
			
			myTk2dSprite.color = Color.white;
			
			// Empty cells reuse the painted sprite, told apart from full ones by white instead of
			// black.
			if (myTk2dSprite.spriteId == spriteId_x) { ChangeToSpriteFull(); }
			
			transform.position = new Vector3(transform.position.x, transform.position.y, 1.0f);

		} else if (theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X) {
			
			myTk2dSprite.color = Color.white;

			// Switches only from the painted sprite to the X sprite.
			if (myTk2dSprite.spriteId == spriteId_painted) { ChangeToSpriteX(); }
			
			transform.position = new Vector3(transform.position.x, transform.position.y, 1.0f);
			
		}
	}
	
	public void ChangeToSpriteX() {
		myTk2dSprite.SetSprite(spriteId_x);
		// The X sprite has its own scale, and ChangeToSpriteFull puts the scale back to 1.
		myTk2dSprite.scale = GameplayCommonStuff.Constants.SCALE_OF_XSPRITE;	
	}

	public void ChangeToSpriteFull() {
		myTk2dSprite.SetSprite(spriteId_painted);	
		myTk2dSprite.scale = new Vector3(1.0f, 1.0f, 1.0f);
	}

	public void ChangeTextures(int whichTextures) {

		// Any value other than 0, 1 or 2 keeps the previous IDs but still reapplies the sprite
		// below.
		if (whichTextures == 0) {
			spriteId_painted = myTk2dSprite.GetSpriteIdByName("whiteBox_16x16");
			spriteId_x = myTk2dSprite.GetSpriteIdByName("gridcel_x_highDetail");
		} else if (whichTextures == 1) {
			spriteId_painted = myTk2dSprite.GetSpriteIdByName("whiteBox_16x16_white15x15");
			spriteId_x = myTk2dSprite.GetSpriteIdByName("gridcel_x_highDetail_white15x15");

		} else if (whichTextures == 2) {
			spriteId_painted = myTk2dSprite.GetSpriteIdByName("whiteBox_16x16_white14x14");
			spriteId_x = myTk2dSprite.GetSpriteIdByName("gridcel_x_highDetail_white14x14");
			
		}

		// Reapplied so the visible sprite uses the new IDs at once.
		if (myState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL ||
			myState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY) {
			ChangeToSpriteFull();
		} else if (myState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X) {
			ChangeToSpriteX();
		}
	}

	public void SetOpacity(float theAlpha) {
		// Keeps RGB, so a later SetImage resets alpha, since Color.black and Color.white have
		// alpha 1.
		myTk2dSprite.color = new Color(myTk2dSprite.color.r, myTk2dSprite.color.g, myTk2dSprite.color.b, theAlpha);	
	}
	
	public void TurnOffMyXSprite() {
	}
}
