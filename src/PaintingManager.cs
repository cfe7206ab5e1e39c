/*
 * Builds a blank texture the same size as the source painting bitmap, sizes the easel painting
 * object to the bitmap's aspect ratio, and then writes one pixel into that texture for each filled
 * grid cell, so the easel picture builds up as the puzzle is solved. CreateMyStuff has to run
 * before anything else: it finds GridcelsManager and GameplayManager, reads section sizes from the
 * persistent GlobalStuffManager, creates the texture and sprite, and sets up the current-section
 * indicator when there is more than one section. RenderGridcelEquivalentOnPaintingOnEasel then
 * paints single pixels using the color from GetColorToPaintOntoPaintingOnEasel.
 * GetPointOfCanvasEquivalentOfGridcel maps a bitmap index to a world point on the inner canvas.
 * currentSection and the section counts are shared by the color lookup and the indicator
 * placement.
 */
using UnityEngine;

// PaintingManager class
public class PaintingManager : MonoBehaviour 
{
	/// <summary>
	/// Source picture. Every texture size, ratio and per-pixel step below comes from its width and
	/// height.
	/// </summary>
	public Texture2D paintingBitmap;
	public GameObject paintingOnEasel;
	/// <summary>
	/// Receives the easel painting's final position at the end of CreatePaintingOnEaselTexture.
	/// </summary>
	public GameObject paintingOnEasel_PosSaveGameObj;
	/// <summary>
	/// When the painting is shrunk to fit the easel, its bottom edge is moved down to this object's
	/// y.
	/// </summary>
	public GameObject RestingWoodLoc;
	public GameObject currentSectionIndicator;
	/// <summary>
	/// Set by SetSectionSize, together with the two section counts, from the struct the global
	/// manager returns.
	/// </summary>
	public int sectionSizeWidth;
	public int sectionSizeHeight;
	public GameplayCommonStuff.DifficultyLevels difficultyLevelCapabilities;
	//
	public int numSectionsWidth = 1;
	public int numSectionsHeight = 1;
	/// <summary>
	/// Section coordinates. They offset the column search in GetColorToPaintOntoPaintingOnEasel by
	/// currentSection * sectionSize, and they choose where the indicator is centred.
	/// </summary>
	public Vector2 currentSection = new Vector2(0,0);
	//
	private GridcelsManager gridcelsManager;
	private GameplayManager gameplayManager;
	private Texture2D paintingOnEaselTexture;	// the Texture2D that holds the info for the Sprite on the painting-on-easel
	private Transform insideCanvasSpriteTransform;
	private SpriteRenderer spriteRendererOfInsideCanvas;
	
	
	
	private void OnDestroy() 
	{
		gameplayManager = null;
		gridcelsManager = null;
		
		paintingBitmap = null;
		paintingOnEasel  = null;			// The painting that sits on the easel
		paintingOnEaselTexture = null;	// the Texture2D that holds the info for the Sprite on the painting-on-easel
	}
	
	
	
	/// <summary>
	/// The order matters. Section sizes must exist before SetupMultisectionStuff tests and uses
	/// them. gameplayManager must be found before the texture step reads its easel. The two
	/// inner-canvas fields cached last are what GetPointOfCanvasEquivalentOfGridcel depends on.
	/// </summary>
	public void CreateMyStuff()
	{
		// Lookups are by exact object name. A missing object makes GetComponent run on null and
		// throw.
		gridcelsManager = GameObject.Find("GridcelsManager").GetComponent<GridcelsManager>();
		gameplayManager = GameObject.Find("GameplayManager").GetComponent<GameplayManager>();
		
		
		SetSectionSize();
		
		CreatePaintingOnEaselTexture();
		
		SetupMultisectionStuff();
		
		insideCanvasSpriteTransform = paintingOnEasel.transform.FindChild("PaintingOnEaselInside");
		spriteRendererOfInsideCanvas = insideCanvasSpriteTransform.GetComponent<SpriteRenderer>();
		
		
		//**************************************************
		//** determine what difficulty difficultyLevelCapabilities we are capable of
		//**************************************************
		difficultyLevelCapabilities = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetDifficultyCapabilitiesOfThesePaintingDims( paintingBitmap.width, paintingBitmap.height);
		
		
	}// END: CreateMyStuff()
	
	
	// Called by
	// CreateMyStuff()
	public void SetSectionSize()
	{
		// The split into sections depends on the bitmap dimensions and the difficulty level
		// currently stored in the global manager.
		GameplayCommonStuff.SectionSizeStruct theStruct = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetSectionSizeStruct( paintingBitmap.width, paintingBitmap.height, ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel );
		sectionSizeWidth = theStruct.sectionSizeWidth;
		sectionSizeHeight = theStruct.sectionSizeHeight;
		numSectionsWidth = theStruct.numSectionsWidth;
		numSectionsHeight = theStruct.numSectionsHeight;

	}// END: SetSectionSize()
	
	
	// Called by
	// CreateMyStuff()
	private void CreatePaintingOnEaselTexture()
	{
		// Create a whole new empty Texture2D, of the same size as the Texture chosen in puzzle
		paintingOnEaselTexture = new Texture2D( paintingBitmap.width, paintingBitmap.height, TextureFormat.ARGB32, false);
		// Point filtering keeps each bitmap pixel a hard-edged block when it is scaled up. Clamp
		// stops edge pixels from wrapping to the opposite side.
		paintingOnEaselTexture.filterMode = FilterMode.Point;
		paintingOnEaselTexture.wrapMode = TextureWrapMode.Clamp;
		paintingOnEaselTexture.Apply();

		// Stretch (in the x-direction) and reposition the poeCanvasGObj
		float texRatioXY = paintingBitmap.width / (float)paintingBitmap.height;
		float texRatioYX = paintingBitmap.height / (float)paintingBitmap.width;
		if(texRatioXY >= texRatioYX)// if  >  then it's a horizontal rectangle, if  <  it's a vertical rectangle, if  =  it's a square
		{
			paintingOnEasel.transform.localScale = new Vector3( paintingOnEasel.transform.localScale.x * texRatioXY, paintingOnEasel.transform.localScale.y * 1.0f, paintingOnEasel.transform.localScale.z * 1.0f);
			
			float easelCanvasHorizSpace = gameplayManager.easel.renderer.bounds.size.x;
			float thenewPoeCanvasWidth = paintingOnEasel.renderer.bounds.size.x;
			// Too wide for the easel: shrink x and y by the same factor. For an easel 5 units wide
			// and a painting 8 wide, the factor is 0.625. Then shift the painting so its bottom
			// rests on RestingWoodLoc.
			if( thenewPoeCanvasWidth > easelCanvasHorizSpace )
			{
				float diffMultiplier = easelCanvasHorizSpace / paintingOnEasel.renderer.bounds.size.x;
				paintingOnEasel.transform.localScale = new Vector3( paintingOnEasel.transform.localScale.x * diffMultiplier, paintingOnEasel.transform.localScale.y * diffMultiplier, paintingOnEasel.transform.localScale.z);
				
		     	float diffY = paintingOnEasel.renderer.bounds.min.y - RestingWoodLoc.transform.position.y;  
				paintingOnEasel.transform.Translate( new Vector3( 0, -diffY, 0));
			}
		}
		else
		{
			// Tall bitmaps multiply x by a ratio below 1, which narrows the painting. No fit check
			// is made here.
			paintingOnEasel.transform.localScale = new Vector3( paintingOnEasel.transform.localScale.x * texRatioXY, paintingOnEasel.transform.localScale.y * 1.0f, paintingOnEasel.transform.localScale.z * 1.0f);
		}
		

		
		
		Transform poeCanvasInsideTransform = paintingOnEasel.transform.FindChild("PaintingOnEaselInside");
		SpriteRenderer poeCanvasInsideSprtRend = poeCanvasInsideTransform.GetComponent<SpriteRenderer>();
		SpriteRenderer poeSpriteRend = paintingOnEasel.GetComponent<SpriteRenderer>();
		// only creates a sprite if the inside canvas child doesn't already have one
		if( !poeCanvasInsideSprtRend.sprite )
		{
			// Pivot is at the centre, at 100 texture pixels per world unit.
			poeCanvasInsideSprtRend.sprite = Sprite.Create( paintingOnEaselTexture, new Rect(0, 0, paintingOnEaselTexture.width, paintingOnEaselTexture.height), new Vector2(0.5f, 0.5f), 100);
		}
		
		
		
		// Resize the poeInsideCanvas SpriteRenderer to fit nicely inside of the poeCanvas
		float newPoeInsideSprtWidth = ( 0.9f * poeSpriteRend.bounds.size.x) / poeCanvasInsideSprtRend.bounds.size.x;
		float newPoeInsideSprtHeight = ( 0.9f * poeSpriteRend.bounds.size.y) / poeCanvasInsideSprtRend.bounds.size.y;
		poeCanvasInsideTransform.localScale = new Vector3( newPoeInsideSprtWidth * poeCanvasInsideTransform.localScale.x, newPoeInsideSprtHeight * poeCanvasInsideTransform.localScale.y, 0.1f);


		
		// Initializes the poeTexture with all white so that becomes transparent, and will let sprite underneath show
		Color[] cols = paintingOnEaselTexture.GetPixels();
		for (int i = 0; i < cols.Length; i++) 
		{
			cols[i] = Color.white;
		}
		paintingOnEaselTexture.SetPixels(cols);
		paintingOnEaselTexture.Apply();
		
		
		paintingOnEasel_PosSaveGameObj.transform.position =  paintingOnEasel.transform.position;


	}// END: CreatePaintingOnEaselTexture()
	
	
	
	/// <summary>
	/// Writes one pixel per call, at theIndexOnBitmap. Apply after each pixel sends the texture to
	/// the GPU so the change shows at once. doErase writes white instead of the looked-up color.
	/// </summary>
	public void RenderGridcelEquivalentOnPaintingOnEasel( Vector2 theIndex, Vector2 theIndexOnBitmap, bool doErase)
	{
		if( ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn ) // if in MysteryMasterpiece mode, don't do
		{
			return;
		}
		
		Color theColor = GetColorToPaintOntoPaintingOnEasel( theIndex, theIndexOnBitmap);
		// for en-masse erasing
		if( doErase )
		{
			theColor = new Color( 1, 1, 1, 1);
		}
		
		// Set inside Canvas' Texture2D pixel
		paintingOnEaselTexture.SetPixel( (int)theIndexOnBitmap.x, (int)theIndexOnBitmap.y, theColor);
		paintingOnEaselTexture.Apply();
		
	}// END: RenderGridcelEquivalentOnPaintingOnEasel()
	
	
	
	// Called by   RenderGridcelEquivalentOnPaintingOnEasel()
	public Color GetColorToPaintOntoPaintingOnEasel( Vector2 theIndex, Vector2 thePointOnBitmap)
	{
		// Starts at -1 so the first increment in the upward scan reads row 0.
		int paintEveryNth = -1;

		Color theColor = paintingBitmap.GetPixel( (int)thePointOnBitmap.x, (int)thePointOnBitmap.y );
		// A filled cell whose source pixel is white would show nothing. So the code searches the
		// same column for a non-white pixel. Even x scans upward from row 0. Odd x decrements
		// before each read, so its first row is height - 2. For x = 4, rows 0, 1, 2… are read
		// until one is not white.
		if( gridcelsManager.GetGridcelState_AllSections(theIndex) == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL &&  theColor == Color.white )
		{
			int thePointOnBitmapX;
			int thePointOnBitmapY;
			bool thePointOnBitmapXIsEvenNum = false;
			if( (int)thePointOnBitmap.x % 2 == 0)
			{
				thePointOnBitmapXIsEvenNum = true;
			}
			if(thePointOnBitmapXIsEvenNum)
			{
				do
				{
					paintEveryNth += 1;
					// Leaving here keeps the last white read, which the black fallback below then
					// replaces.
					if( paintEveryNth >= paintingBitmap.height )
						break;
					
					thePointOnBitmapX = (int)(thePointOnBitmap.x + (currentSection.x * sectionSizeWidth));
					thePointOnBitmapY = (int)(paintEveryNth + (currentSection.y * sectionSizeHeight));
					theColor = paintingBitmap.GetPixel( thePointOnBitmapX, thePointOnBitmapY );;
				}while( theColor == Color.white );
			}
			else
			{
				paintEveryNth = paintingBitmap.height - 1;
				do
				{
					paintEveryNth -= 1;
					if( paintEveryNth < 0 )
						break;
					
					thePointOnBitmapX = (int)(thePointOnBitmap.x + (currentSection.x * sectionSizeWidth));
					thePointOnBitmapY = (int)(paintEveryNth + (currentSection.y * sectionSizeHeight));
					theColor = paintingBitmap.GetPixel( thePointOnBitmapX, thePointOnBitmapY );;
				}while( theColor == Color.white );
			}
			
			
			// The whole scanned column was white, so black is used so the filled cell still shows.
			if( theColor == Color.white)
			{
				theColor = Color.black;
			}
			
		}

		return theColor;
		
	}// END: GetColorToPaintOntoPaintingOnEasel()
	
	
	/// <summary>
	/// Returns the raw source pixel, without the white-replacement search.
	/// </summary>
	public Color GetColorOfPaintingBitmapAtThisPoint( Vector2 thePointOnBitmap)
	{
		Color theColor = paintingBitmap.GetPixel( (int)thePointOnBitmap.x, (int)thePointOnBitmap.y );
		return theColor;
	}
	
	
	
	// Called by  ParticlesManager::Play_particleSystem_paintBlob()
	public Vector3 GetPointOfCanvasEquivalentOfGridcel( Vector2 theIndex)
	{
		// The index is divided by the bitmap size as floats, giving a 0–1 fraction across the
		// inner canvas.
		float legendaxPanelSectionHorizontalSizeExcludingPadding = (theIndex.x / paintingBitmap.width);
		float legendaxPanelSectionVerticalSizeExcludingPadding = (theIndex.y / paintingBitmap.height);
		
		// Bottom-left corner of the inner sprite, placed 0.5 lower in z than the sprite.
		Vector3 cornerOfInsidePoe = new Vector3( insideCanvasSpriteTransform.position.x - (spriteRendererOfInsideCanvas.bounds.size.x * 0.5f), insideCanvasSpriteTransform.position.y - (spriteRendererOfInsideCanvas.bounds.size.y * 0.5f), insideCanvasSpriteTransform.position.z - 0.5f);
		cornerOfInsidePoe += new Vector3( (legendaxPanelSectionHorizontalSizeExcludingPadding * spriteRendererOfInsideCanvas.bounds.size.x), (legendaxPanelSectionVerticalSizeExcludingPadding * spriteRendererOfInsideCanvas.bounds.size.y), 0);
		
		float everyNPic = spriteRendererOfInsideCanvas.bounds.size.x / paintingBitmap.width;
		float everyNPivt = spriteRendererOfInsideCanvas.bounds.size.y / paintingBitmap.height;
		// Adds half a pixel's size to reach the pixel centre. With a 20-pixel-wide bitmap on a
		// 4-unit canvas and index x = 5, the offset is 0.25 * 4 + 0.1 = 1.1 from the left edge.
		cornerOfInsidePoe += new Vector3( everyNPic * 0.5f, everyNPivt * 0.5f, 0);
		
		return cornerOfInsidePoe;
		
	}// END: GetPointOfCanvasEquivalentOfGridcel()
	
	
	

	
	
	// Called by   CreateMyStuff()
	private void SetupMultisectionStuff()
	{
		// A single-section puzzle never touches the indicator.
		if( numSectionsWidth > 1 || numSectionsHeight > 1 )
		{
			SetupCurrentSectionIndicator();
			
			MoveCurrentSectionSpriteToCurrentSection();
		}
		
	}// END: SetupMultisectionStuff()
	
	
	// Called by   SetupMultisectionStuff()
	private void SetupCurrentSectionIndicator()
	{
		// At MASTER difficulty the indicator is hidden. Its scale and position are still set
		// afterwards.
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.MASTER )
		{
			currentSectionIndicator.SetActive(false);
		}
		
		
		// Scales the indicator to the section's share of the bitmap. A 10-pixel section of a
		// 40-pixel width gives 0.25 on x.
		float texRatioXY = sectionSizeWidth / (float)paintingBitmap.width;
		float texRatioYX = sectionSizeHeight / (float)paintingBitmap.height;
		currentSectionIndicator.transform.localScale = new Vector3( currentSectionIndicator.transform.localScale.x * texRatioXY, currentSectionIndicator.transform.localScale.y * texRatioYX, currentSectionIndicator.transform.localScale.z);
		
	}// END: SetupCurrentSectionIndicator()

	
	public void MoveCurrentSectionSpriteToCurrentSection()
	{
		Vector3 thePoint = GetCenterOfASectionOnPaintingOnEasel( currentSection);
		
		currentSectionIndicator.transform.position = thePoint;
		
	}
	
	// Called by  MoveCurrentSectionSpriteToCurrentSection()
	private Vector3 GetCenterOfASectionOnPaintingOnEasel( Vector2 theSection)
	{
		SpriteRenderer baseSprite = paintingOnEasel.GetComponent<SpriteRenderer>();
		Bounds bounds = baseSprite.renderer.bounds;

		// Size of one section in world units. With an 8-unit-wide painting and 4 sections it is 2,
		// so section x = 1 is centred at left edge + 2 + 1 = 3.
		float cornerPlusDiffX = bounds.size.x / numSectionsWidth;
		float cornerPlusDiffY = bounds.size.y / numSectionsHeight;
		// Takes the painting's transform position as the centre of its bounds and steps back half
		// a size to the bottom-left corner.
		Vector3 cornerOfPaintingOnEasel = new Vector3( (paintingOnEasel.transform.position.x - (bounds.size.x * 0.5f)), (paintingOnEasel.transform.position.y - (bounds.size.y * 0.5f)), paintingOnEasel.transform.position.z);
		// Uses the indicator's own z, so moving it leaves its depth unchanged.
		Vector3 cornerOfThisSection = new Vector3( cornerOfPaintingOnEasel.x + (theSection.x * cornerPlusDiffX) + (cornerPlusDiffX * 0.5f), 
											     cornerOfPaintingOnEasel.y + (theSection.y * cornerPlusDiffY) + (cornerPlusDiffY * 0.5f), 
											     currentSectionIndicator.transform.position.z);
		
		
		return cornerOfThisSection;
		
	}// END: GetCenterOfASectionOnPaintingOnEasel()
	
	

}// END: PaintingManager class
