/*
 * Plays the visual feedback for a grid cell: Xffect paint-blob bursts at the cell, a pooled
 * fill-in or X animation there, up to two canvas particle blobs, and a paintbrush animation at the
 * matching point on the easel painting. CreateMyStuff must run first. It finds the two managers,
 * fills eight fixed orderings of 0–3, and scales every effect layer by a multiplier based on
 * PaintingManager's section size, which therefore must already be set.
 * Play_particleSystem_paintBlob and Play_xAni spawn from the "anis" pool and start coroutines.
 * After a short delay these tell GridcelsManager to tint or X out the cell, then return the
 * animation to the pool. The Kill, Stop, Show and Change methods act on every effect at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// ParticlesManager class
public class ParticlesManager : MonoBehaviour
{
	/// <summary>
	/// Effects per direction group, and the length of each ordering below.
	/// </summary>
	private const int numberOfParticleblobsPerGroup = 4;
	/// <summary>
	/// Number of orderings stored in randomOrdersOfFourInts.
	/// </summary>
	private const int numberOfGroupsOfFour = 8;
	//
	public Xft.XffectCache EffectCache;
	/// <summary>
	/// The four direction arrays are indexed by ordering entries 0–3, so each needs at least four
	/// elements.
	/// </summary>
	public Xft.XffectComponent[] paintblob_xFfectsArray_right;
	public Xft.XffectComponent[] paintblob_xFfectsArray_upperRight;
	public Xft.XffectComponent[] paintblob_xFfectsArray_upperLeft;
	public Xft.XffectComponent[] paintblob_xFfectsArray_left;
	/// <summary>
	/// Also indexed 0–3 through the orderings.
	/// </summary>
	public ParticleSystem[] canvas_paintblobsArray;
	public GameObject paintbrush_forCanvas;
	public ParticleSystem xAniParticle;
	//
	public tk2dSpriteAnimator animatedSprite_cellFillin_prefab;
	public tk2dSpriteAnimator animatedSprite_xAni_prefab;
	public GameObject spawnPool_Tk2dAnimatedSprites;
	//
	private PaintingManager paintingManager;
	private GridcelsManager gridcelsManager;
	private SpriteRenderer paintbrushForCanvasSR;
	private Animation paintbrushForCanvasAnimation;
	/// <summary>
	/// Scratch slot that GetAPaintblobXffect overwrites on every call.
	/// </summary>
	private Xft.XffectComponent[] paintblob_xFfectArray;
	/// <summary>
	/// Each row is a permutation of 0–3. Picking one row at random gives a shuffled order without
	/// drawing a random number per element.
	/// </summary>
	private int[][] randomOrdersOfFourInts = new int[8][];
	
	
	
	private void OnDestroy() 
	{
		paintingManager = null;
		gridcelsManager = null;
		
		paintblob_xFfectsArray_right = null;
		paintblob_xFfectsArray_upperRight = null;
		paintblob_xFfectsArray_upperLeft = null;
		paintblob_xFfectsArray_left = null;
		
		EffectCache = null;
		
		paintbrush_forCanvas = null;

		xAniParticle = null;
		animatedSprite_cellFillin_prefab = null;
		animatedSprite_xAni_prefab = null;
		paintbrushForCanvasSR = null;
		paintbrushForCanvasAnimation = null;
		spawnPool_Tk2dAnimatedSprites = null;
	}
	
	
	
	public void CreateMyStuff()
	{
		//**
		paintingManager = GameObject.Find("PaintingManager").GetComponent<PaintingManager>();
		gridcelsManager = GameObject.Find("GridcelsManager").GetComponent<GridcelsManager>();
		
		
		randomOrdersOfFourInts[0] = new int[4] {0,1,2,3};
		randomOrdersOfFourInts[1] = new int[4] {0,3,1,2};
		randomOrdersOfFourInts[2] = new int[4] {1,3,2,0};
		randomOrdersOfFourInts[3] = new int[4] {1,0,2,3};
		randomOrdersOfFourInts[4] = new int[4] {2,0,1,3};
		randomOrdersOfFourInts[5] = new int[4] {2,1,3,0};
		randomOrdersOfFourInts[6] = new int[4] {3,1,0,2};
		randomOrdersOfFourInts[7] = new int[4] {3,2,1,0};
		
		
		// Both sides under 8 gives 0.9. Otherwise, either side at 30 or more gives 1.2, and either
		// at 20 or more gives 1.1. For example, 7x7 gives 0.9, 7x9 gives 1.0, and 25x10 gives 1.1.
		float theMultiplier = 1.0f;
		if(paintingManager.sectionSizeWidth < 8 && paintingManager.sectionSizeHeight < 8)
		{
			theMultiplier = 0.9f;
		}
		else if(paintingManager.sectionSizeWidth >= 30 || paintingManager.sectionSizeHeight >= 30)
		{
			theMultiplier = 1.2f;
		}
		else if(paintingManager.sectionSizeWidth >= 20 || paintingManager.sectionSizeHeight >= 20)
		{
			theMultiplier = 1.1f;
		}
		for( int i = 0; i < paintblob_xFfectsArray_right.Length; i++)
		{
			Xft.XffectComponent tempXWC = paintblob_xFfectsArray_right[i];
			for(int j = 0; j < tempXWC.EflList.Count; j++)
			{
				Xft.EffectLayer tempEfL = tempXWC.EflList[j];
				// Scales are multiplied in place on the effect layers, so running CreateMyStuff
				// again compounds the multiplier.
				tempEfL.MaxScaleCalue *= theMultiplier;
				tempEfL.MaxScaleValueY *= theMultiplier;
			}
		}
		for( int i = 0; i < paintblob_xFfectsArray_upperRight.Length; i++)
		{
			Xft.XffectComponent tempXWC = paintblob_xFfectsArray_upperRight[i];
			for(int j = 0; j < tempXWC.EflList.Count; j++)
			{
				Xft.EffectLayer tempEfL = tempXWC.EflList[j];
				tempEfL.MaxScaleCalue *= theMultiplier;
				tempEfL.MaxScaleValueY *= theMultiplier;
			}
		}
		for( int i = 0; i < paintblob_xFfectsArray_upperLeft.Length; i++)
		{
			Xft.XffectComponent tempXWC = paintblob_xFfectsArray_upperLeft[i];
			for(int j = 0; j < tempXWC.EflList.Count; j++)
			{
				Xft.EffectLayer tempEfL = tempXWC.EflList[j];
				tempEfL.MaxScaleCalue *= theMultiplier;
				tempEfL.MaxScaleValueY *= theMultiplier;
			}
		}
		for( int i = 0; i < paintblob_xFfectsArray_left.Length; i++)
		{
			Xft.XffectComponent tempXWC = paintblob_xFfectsArray_left[i];
			for(int j = 0; j < tempXWC.EflList.Count; j++)
			{
				Xft.EffectLayer tempEfL = tempXWC.EflList[j];
				tempEfL.MaxScaleCalue *= theMultiplier;
				tempEfL.MaxScaleValueY *= theMultiplier;
			}
		}
	
	
		paintbrushForCanvasSR = paintbrush_forCanvas.GetComponent<SpriteRenderer>();
		// A negative mip bias makes the sampler choose sharper mip levels for the brush texture.
		// This changes the texture itself, not only this renderer.
		paintbrushForCanvasSR.sprite.texture.mipMapBias = -2.05f;
		
		paintbrushForCanvasAnimation = paintbrush_forCanvas.GetComponent<Animation>();
		
	}// END: CreateMyStuff()
	
	
	
	public void Play_particleSystem_paintBlob( Vector3 thePosition, Vector2 theIndex_ThisSection, Vector2 theIndex_AllSections)
	{
		// The integer Random.Range excludes its upper bound, so 1 to 4 blobs are used.
		int numberOfAniParticles = Random.Range( 1, (numberOfParticleblobsPerGroup + 1) );			// the upper bound is INCLUSIVE 
		int whichRandomOrderAscending = Random.Range( 0, numberOfGroupsOfFour );  // the upper bound is EXCLUSIVE
		for( int i = 0; i < numberOfAniParticles; i++)
		{
			// Successive entries of one permutation give different direction groups, so a single
			// burst never reuses a direction.
			int tempIntO = randomOrdersOfFourInts[whichRandomOrderAscending][i];
			Xft.XffectComponent paintblob_xFfect = GetAPaintblobXffect( tempIntO );
			// Null means all four effects in that group are busy, and that blob is skipped.
			if( paintblob_xFfect)
			{
				paintblob_xFfect.transform.position = thePosition;
				paintblob_xFfect.transform.Translate( 0f, 0f, -5.1f);
				paintblob_xFfect.Active();
			}
		}
		
		
		
		
		
		// play the cell fill-in animation and place it on the gridcel center
		Transform animatedCellFillinGobj = PathologicalGames.PoolManager.Pools["anis"].Spawn( animatedSprite_cellFillin_prefab.transform );
		tk2dSpriteAnimator cellFillinAni = animatedCellFillinGobj.GetComponent<tk2dSpriteAnimator>();
		cellFillinAni.PlayFromFrame("ani", 0);
		cellFillinAni.transform.position = new Vector3( thePosition.x - 0.12f, thePosition.y - 0.12f, -2f);
		// After 0.19 s the cell is tinted and this animation goes back to the pool.
		StartCoroutine( DoneWithCellFillin( cellFillinAni, theIndex_ThisSection, theIndex_AllSections, 0.19f));
		
		
		
		// Now for canvas
		numberOfAniParticles = Random.Range( 1, 3 );	// the upper bound is EXCLUSIVE 
		// Same color the easel pixel gets for this cell, lightened 35% toward white.
		Color colorForParticle = paintingManager.GetColorToPaintOntoPaintingOnEasel(theIndex_ThisSection, theIndex_AllSections);
		colorForParticle = Color.Lerp( colorForParticle, Color.white, 0.35f );
		whichRandomOrderAscending = Random.Range( 0, numberOfGroupsOfFour );
		Vector3 thePositionOnCanvas = paintingManager.GetPointOfCanvasEquivalentOfGridcel( theIndex_AllSections);
		for( int i = 0; i < numberOfAniParticles; i++)
		{
			bool particleFoundOK = false;
			// Takes the first idle particle system in a random order. If all four are playing,
			// this particle is skipped.
			for(int j = 0; j < numberOfParticleblobsPerGroup; j++)
			{
				if( particleFoundOK)break;
				
				int temp_j = randomOrdersOfFourInts[whichRandomOrderAscending][j];
				ParticleSystem tempParticleSystem = canvas_paintblobsArray[temp_j];
				if(!tempParticleSystem.isPlaying)// this particle is not already playing, so OK to use
				{
					particleFoundOK = true;
					tempParticleSystem.startColor = colorForParticle;
					tempParticleSystem.transform.position = thePositionOnCanvas;
					
					// Sections under 16 pixels on both sides override size, speed and gravity.
					// These values stay set on the system afterwards.
					if( paintingManager.sectionSizeWidth < 16 && paintingManager.sectionSizeHeight < 16 )
					{
						tempParticleSystem.startSize = Random.Range( 6.5f, 7.3f);
						tempParticleSystem.startSpeed = Random.Range( 65, 75);
						tempParticleSystem.gravityModifier = 10f;
					}
					tempParticleSystem.Play();
				}

			}
			
		}// END: for( int i = 0)
		
		
		// time for the paintbrush animation to start painting the canvas
		paintbrush_forCanvas.SetActive( true );
		paintbrush_forCanvas.transform.position = new Vector3( thePositionOnCanvas.x, thePositionOnCanvas.y, -20f);
		// Shifts the brush down by 41% of its sprite height from the target point. Rewind restarts
		// the clip even if it is already playing.
		paintbrush_forCanvas.transform.Translate( 0, -paintbrushForCanvasSR.bounds.size.y * 0.41f, 0);
		paintbrushForCanvasAnimation.Rewind();
		paintbrushForCanvasAnimation.Play();
		
	}// END: Play_particleSystem_paintBlob()
	
	
	
	// Called by  Play_particleSystem_paintBlob()
	private Xft.XffectComponent GetAPaintblobXffect( int whichGroup)
	{
		// Cleared first. A group outside 0–3 leaves it null, and the indexing below then throws.
		paintblob_xFfectArray = null;
		switch(whichGroup)
		{
		case 0:
			paintblob_xFfectArray = paintblob_xFfectsArray_right;
			break;
		case 1:
			paintblob_xFfectArray = paintblob_xFfectsArray_upperRight;
			break;
		case 2:
			paintblob_xFfectArray = paintblob_xFfectsArray_upperLeft;
			break;
		case 3:
			paintblob_xFfectArray = paintblob_xFfectsArray_left;
			break;
		}
	
		// Uses its own random ordering, independent of the one the caller used to choose the
		// group.
		int whichRandomOrderAscending = Random.Range( 0, numberOfGroupsOfFour );
		for( int i = 0; i < numberOfParticleblobsPerGroup; i++)
		{
			int tempIntO = randomOrdersOfFourInts[whichRandomOrderAscending][i];
			Xft.XffectComponent tempXWC = paintblob_xFfectArray[tempIntO];
			if(	!tempXWC.IsPlaying )
			{
				return tempXWC;
			}
				
		}
		
		// couldn't find a non-playing one
		return null;
		
	}// END: GetAPaintblobXffect()
	
	
	/// <summary>
	/// Calls StopSmoothly with 0 on every layer of every paint-blob effect, in all four direction
	/// arrays.
	/// </summary>
	public void KillAllPaintblobParticles()
	{
		for( int i = 0; i < paintblob_xFfectsArray_right.Length; i++)
		{
			Xft.XffectComponent tempXWC = paintblob_xFfectsArray_right[i];
			for(int j = 0; j < tempXWC.EflList.Count; j++)
			{
				Xft.EffectLayer tempEfL = tempXWC.EflList[j];
				tempEfL.StopSmoothly(0);	
			}
		}
		for( int i = 0; i < paintblob_xFfectsArray_upperRight.Length; i++)
		{
			Xft.XffectComponent tempXWC = paintblob_xFfectsArray_upperRight[i];
			for(int j = 0; j < tempXWC.EflList.Count; j++)
			{
				Xft.EffectLayer tempEfL = tempXWC.EflList[j];
				tempEfL.StopSmoothly(0);	
			}
		}
		for( int i = 0; i < paintblob_xFfectsArray_upperLeft.Length; i++)
		{
			Xft.XffectComponent tempXWC = paintblob_xFfectsArray_upperLeft[i];
			for(int j = 0; j < tempXWC.EflList.Count; j++)
			{
				Xft.EffectLayer tempEfL = tempXWC.EflList[j];
				tempEfL.StopSmoothly(0);	
			}
		}
		for( int i = 0; i < paintblob_xFfectsArray_left.Length; i++)
		{
			Xft.XffectComponent tempXWC = paintblob_xFfectsArray_left[i];
			for(int j = 0; j < tempXWC.EflList.Count; j++)
			{
				Xft.EffectLayer tempEfL = tempXWC.EflList[j];
				tempEfL.StopSmoothly(0);	
			}
		}
		
	}// END: KillAllPaintblobParticles()
	
	
	/// <summary>
	/// Clear removes the particles currently alive in each canvas system.
	/// </summary>
	public void KillAllCanvasPaintblobParticles()
	{
		for( int i = 0; i < canvas_paintblobsArray.Length; i++)
		{
			ParticleSystem tempParticleSystem = canvas_paintblobsArray[i];
			tempParticleSystem.Clear();
		}
		
	}// END: KillAllCanvasPaintblobParticles()
	
	
	/// <summary>
	/// Start color affects particles emitted afterwards. The next paint-blob call sets its own
	/// color again on whichever system it uses.
	/// </summary>
	public void ChangeColorOfAllCanvasPaintblobParticles( Color theColor)
	{
		for( int i = 0; i < canvas_paintblobsArray.Length; i++)
		{
			ParticleSystem tempParticleSystem = canvas_paintblobsArray[i];
			tempParticleSystem.startColor = theColor;
		}
		
	}// END: ChangeColorOfAllCanvasPaintblobParticles()
	
	
	public void Play_xAni( Vector3 thePosition, Vector2 theIndex_ThisSection, Vector2 theIndex_AllSections)
	{
		Transform animatedxAniGobj = PathologicalGames.PoolManager.Pools["anis"].Spawn( animatedSprite_xAni_prefab.transform );
		tk2dSpriteAnimator xAni = animatedxAniGobj.GetComponent<tk2dSpriteAnimator>();
		xAni.PlayFromFrame("ani", 0);
		// Placed at z 0.92. After 0.12 s DoneWithXAni marks the cell and despawns the animation.
		xAni.transform.position = new Vector3( thePosition.x, thePosition.y, 0.92f);
		StartCoroutine( DoneWithXAni( xAni, theIndex_ThisSection, theIndex_AllSections, 0.12f));
		
	}// END: Play_xAni()

	
	private void DoneWithCanvasPaintbrushAni()
	{
		paintbrush_forCanvas.SetActive( false );

	}// END: DoneWithCanvasPaintbrushAni()
	
	

	/// <summary>
	/// Toggles every child of the pool object. Each child must carry a tk2dSpriteAnimator, or
	/// GetComponent returns null and the access throws.
	/// </summary>
	public void ShowAllCellFillinAndXAniAnis( bool showOrHide )
	{
		for( int i = 0; i < spawnPool_Tk2dAnimatedSprites.transform.childCount; i++ )
		{
			tk2dSpriteAnimator cellFillin_TK2DASpriteanimator = spawnPool_Tk2dAnimatedSprites.transform.GetChild(i).GetComponent<tk2dSpriteAnimator>();
			cellFillin_TK2DASpriteanimator.gameObject.SetActive( showOrHide );
		}
	}
		
	// stops any running xAni or cell fillin ani early
	public void StopAllCellFillinAndXAniAnis()
	{
		// The pending coroutines still run, so they still tint or X out their cells and despawn
		// these instances after their delay.
		PathologicalGames.SpawnPool anisSpawnPool = PathologicalGames.PoolManager.Pools["anis"];
		for( int i = 0; i < anisSpawnPool.Count; i++ )
		{
			tk2dSpriteAnimator theTk2dSpriteAnimator = anisSpawnPool[i].GetComponent<tk2dSpriteAnimator>();
			theTk2dSpriteAnimator.Stop();
			theTk2dSpriteAnimator.gameObject.SetActive(false);
		}
	}
	
	
	// Called by  Play_particleSystem_paintBlob()
	IEnumerator DoneWithCellFillin( tk2dSpriteAnimator theTk2dSpriteAnimator, Vector2 theIndex, Vector2 theIndex_AllSections, float delayTime) 
	{
		// The delay gives the fill-in animation time to play before the cell takes its final tint.
		yield return new WaitForSeconds(delayTime);

		
		// time to tint the gridcel to its final color, since the ani is done
		gridcelsManager.TintGridcelAfterADelay( theIndex, theIndex_AllSections);
		
		// Despawn back to PoolManager
		PathologicalGames.PoolManager.Pools["anis"].Despawn( theTk2dSpriteAnimator.transform );
	}// END: DoneWithCellFillin()
	
	
	// Called by  Play_xAni()
	IEnumerator DoneWithXAni( tk2dSpriteAnimator theTk2dSpriteAnimator, Vector2 theIndex, Vector2 theIndex_AllSections, float delayTime) 
	{
		// Same pattern as DoneWithCellFillin, but marks the cell with an X.
		yield return new WaitForSeconds(delayTime);
		
		// time to X out the gridcel, since the ani is done
		gridcelsManager.XOutGridcelAfterADelay( theIndex, theIndex_AllSections);
		
		// Despawn back to PoolManager
		PathologicalGames.PoolManager.Pools["anis"].Despawn( theTk2dSpriteAnimator.transform );
		
	}// END: DoneWithXAni()
		
	
}// END: ParticlesManager class
