/*
 * Maps a room name to a newly built RoomCharacterInfo that describes the animated character shown
 * in that room: its position, scale, skeleton data asset, a portrait X-position value, two scoot
 * border values, the order of its named animations, and where its voice bubble goes.
 * GetRoomCharacterInfo is the entry point. It compares the name against fixed strings and passes
 * the work to one of thirteen CharacterInfo_ methods. Each of those methods reads exactly one of
 * the skeleton data asset fields and otherwise uses literal values. Those fields are the only
 * state, and they are read at call time, so an asset assigned later is picked up by later calls
 * only. No method keeps the object it builds, so every call yields an independent instance.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, so it is attached to a scene object and Unity serializes the public
/// asset fields below. It defines no Awake, Start or Update, so it does nothing until a caller asks
/// for a room.
/// </summary>
public class RoomCharacters : MonoBehaviour {
	
	/// <summary>
	/// There is one skeleton data asset per room with a character, and each is read by exactly one
	/// CharacterInfo_ method, for example sda_trainingHall by CharacterInfo_TrainingHall. A field
	/// left unassigned is null, and that null is copied into mySkeletonDataAsset without any check
	/// in this class.
	/// </summary>
	public SkeletonDataAsset sda_trainingHall;
	public SkeletonDataAsset sda_portraits;
	public SkeletonDataAsset sda_the_nature_of_things;
	public SkeletonDataAsset sda_having_a_bad_day;
	public SkeletonDataAsset sda_good_advice;
	public SkeletonDataAsset sda_big_time_bugs;
	public SkeletonDataAsset sda_animal_dilemmas;
	public SkeletonDataAsset sda_scenes_from_dreams;
	public SkeletonDataAsset sda_home_sweet_home;
	public SkeletonDataAsset sda_forgeries;
	public SkeletonDataAsset sda_curiosities;
	/// <summary>
	/// This field is separate from sda_portraits. The Portraits II room reads only this field, even
	/// though it shares animation names such as blink, eyebrows, duck, adjust_frame and
	/// adjust_painting with the Portraits room.
	/// </summary>
	public SkeletonDataAsset sda_portraits_ii;
	public SkeletonDataAsset sda_sports_of_sorts;
	
	
	
	/// <summary>
	/// Fills the caller's variable through ref instead of returning a value. There are three
	/// outcomes. One of the thirteen character rooms replaces the variable with a new object. The
	/// last two named rooms set it to null. Any other name, including null, leaves the variable
	/// exactly as the caller passed it in. A caller that reuses one variable across lookups can
	/// therefore still hold the previous room's info after an unrecognized name.
	/// </summary>
	public void GetRoomCharacterInfo(string theRoomName, ref RoomCharacterInfo roomCharacterInfo) {
		// The checks use C# string equality, which is exact and case sensitive, so "portraits" or
		// a name with a trailing space matches no branch. Each name appears once and the branches
		// run top to bottom, so at most one assignment happens. "Portraits" does not match
		// "Portraits II" because whole strings are compared.
		if (theRoomName == "Training Hall") {
			roomCharacterInfo = CharacterInfo_TrainingHall ();
		} else if (theRoomName == "Portraits") {
			roomCharacterInfo = CharacterInfo_Portraits ();
		} else if (theRoomName == "The Nature of Things") {
			roomCharacterInfo = CharacterInfo_TheNatureOfThings ();
		} else if (theRoomName == "Having a Bad Day") {
			roomCharacterInfo = CharacterInfo_HavingABadDay ();
		} else if (theRoomName == "Good Advice") {
			roomCharacterInfo = CharacterInfo_GoodAdvice ();
		} else if (theRoomName == "Big Time Bugs") {
			roomCharacterInfo = CharacterInfo_BigTimeBugs ();
		} else if (theRoomName == "Animal Dilemmas") {
			roomCharacterInfo = CharacterInfo_AnimalDilemmas ();
		} else if (theRoomName == "Scenes from Dreams") {
			roomCharacterInfo = CharacterInfo_ScenesFromDreams ();
		} else if (theRoomName == "Home Sweet Home") {
			roomCharacterInfo = CharacterInfo_HomeSweetHome ();
		} else if (theRoomName == "Forgeries") {
			roomCharacterInfo = CharacterInfo_Forgeries ();
		} else if (theRoomName == "Curiosities") {
			roomCharacterInfo = CharacterInfo_Curiosities ();
		} else if (theRoomName == "Portraits II") {
			roomCharacterInfo = CharacterInfo_PortraitsII ();
		} else if (theRoomName == "Sports of Sorts") {
			roomCharacterInfo = CharacterInfo_SportsOfSorts ();
		} else if (theRoomName == "The Archives") {
			roomCharacterInfo = null;
		} else if (theRoomName == "2016 US Election") {
			roomCharacterInfo = null;
		}
		
	}
	
	/// <summary>
	/// Builds the Training Hall character. Like every CharacterInfo_ method it starts from a new
	/// RoomCharacterInfo, so animationStringsPlayOrder must already exist after construction; if it
	/// were null, the first Add would throw a NullReferenceException. Fields not set here keep
	/// whatever defaults RoomCharacterInfo gives them.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_TrainingHall() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	// Only the x and y components of myPosition are written. At y -48.55 this room sits well
	   	// above most rooms. Apart from this room and the two Portraits rooms, every room uses a y
	   	// between -152.8 and -179.46.
	   	roomCharacterInfo.myPosition.x = -210.19f;
		roomCharacterInfo.myPosition.y = -48.55f;
		// Uses a uniform .92 on all three axes, the same value used by Portraits, Good Advice and
		// Scenes from Dreams.
		roomCharacterInfo.myScale = new Vector3 (.92f, .92f, .92f);
		// Copies the reference that sda_trainingHall holds at this moment. Assigning a different
		// asset to the field later does not change objects that were already returned.
		roomCharacterInfo.mySkeletonDataAsset = sda_trainingHall;
		// The value .79 is shared with Portraits, Scenes from Dreams and Home Sweet Home. Across
		// all rooms this value runs from .58 to .83.
		roomCharacterInfo.portraitScaleXPosPercent = .79f;
		
  		// The landscape and portrait orientations get separate scoot border values. This room's
  		// .17 is the largest landscape value of any room, and its portrait value of .01 is among
  		// the smallest.
  		roomCharacterInfo.scootBorderLandscapePercent = .17f; 
		roomCharacterInfo.scootBorderPortraitPercent = .01f; 
		
		
		// Names are appended in the order of the Add calls, and a repeated name becomes a separate
		// entry. Here do_nothing fills 7 of the 22 entries. Nothing in this class checks a name
		// against the skeleton data, so a misspelled name is stored exactly as written.
		roomCharacterInfo.animationStringsPlayOrder.Add("long_blink"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("look_up_and_down"); 
 		roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("rub_hands"); 
 		roomCharacterInfo.animationStringsPlayOrder.Add("sweatin");  
		roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("look_up_and_down");  
		roomCharacterInfo.animationStringsPlayOrder.Add("wobble");
		roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("look_at_player"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("sweatin"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("rub_hands");  
		roomCharacterInfo.animationStringsPlayOrder.Add("long_blink"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("long_blink"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("rub_hands"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("look_up_and_down");  
		roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("sweatin"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("look_at_player"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
		
		// The voice bubble placement is set separately from myPosition. Its x 88.5 and y 261.9 are
		// positive while the character position is negative, and this code applies no conversion
		// between the two. The bubble scale of 1.2 is uniform.
		roomCharacterInfo.voiceBubblePos.x = 88.5f; 
		roomCharacterInfo.voiceBubblePos.y = 261.9f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.2f, 1.2f, 1.2f);
		
		// A new object is returned on each call, so the caller may edit it, including its
		// animation list, without affecting later lookups for Training Hall.
		return roomCharacterInfo;
	}
	
	/// <summary>
	/// Builds the Portraits character. Its y of -11.29 is the highest position of any room and is
	/// close to Portraits II at -13.5, far from the roughly -150 to -180 band most rooms use.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_Portraits() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -223.7f;
		roomCharacterInfo.myPosition.y = -11.29f;
		roomCharacterInfo.myScale = new Vector3 (.92f, .92f, .92f);
		// The reference is read from sda_portraits at call time. If that field is unassigned in
		// the inspector, the returned info carries a null asset.
		roomCharacterInfo.mySkeletonDataAsset = sda_portraits;
		roomCharacterInfo.portraitScaleXPosPercent = .79f;	
		
		// The landscape value is .14 and the portrait value is .07. Both differ from Portraits II,
		// which uses .15 and .05.
		roomCharacterInfo.scootBorderLandscapePercent = .14f; 
		roomCharacterInfo.scootBorderPortraitPercent = .07f;
		
		// There are 24 entries, starting with paint_grimace. The dialogue variant is spelled
		// blink_with_dialogue here, while Sports of Sorts uses blink_with_dialog. Each string is
		// stored verbatim, so keep the exact spelling when editing.
		roomCharacterInfo.animationStringsPlayOrder.Add("paint_grimace");     
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");     
        roomCharacterInfo.animationStringsPlayOrder.Add("blink_with_dialogue");     
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("eyebrows");     
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("adjust_frame");     
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("paint_well_i_guess");     
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");     
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("adjust_painting");     
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("duck");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("adjust_frame");      
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("eyebrows");
		
		// The bubble sits at x 34.97, y 227 with scale 1.1. That is close to Portraits II (32.77,
		// 225.88), and these two are the lowest bubble y values among the rooms.
		roomCharacterInfo.voiceBubblePos.x = 34.97f; 
		roomCharacterInfo.voiceBubblePos.y = 227f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.1f, 1.1f, 1.1f);
		
		return roomCharacterInfo;
	}
	
	/// <summary>
	/// Builds The Nature of Things character. It is the only room with a non-uniform scale and the
	/// only one whose landscape scoot value is smaller than its portrait value.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_TheNatureOfThings() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -237.7f;
		roomCharacterInfo.myPosition.y = -164.8f;
		// The x and y scale is 1.25 and the z scale is 1.15. Every other room stays at or below
		// .93 on all axes, so this is the largest character scale.
		roomCharacterInfo.myScale = new Vector3 (1.25f, 1.25f, 1.15f);
		roomCharacterInfo.mySkeletonDataAsset = sda_the_nature_of_things;
		// At .58 this is the smallest portraitScaleXPosPercent of any room; the others use .7 or
		// more.
		roomCharacterInfo.portraitScaleXPosPercent = .58f;		
		
		// The landscape value is .04, the lowest of any room, and the portrait value is .09.
		roomCharacterInfo.scootBorderLandscapePercent = .04f; 
		roomCharacterInfo.scootBorderPortraitPercent = .09f;

		// There are 34 entries. just_paint appears 14 times, including as the last entry, and this
		// room has no do_nothing entry, unlike most rooms. feet_wiggle and
		// feet_wiggle_synchronized are separate names and are both stored.
		roomCharacterInfo.animationStringsPlayOrder.Add("chuckle");   
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("feet_wiggle");   
		roomCharacterInfo.animationStringsPlayOrder.Add("slow_blink"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint");  
		roomCharacterInfo.animationStringsPlayOrder.Add("feet_wiggle_synchronized"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("slow_blink"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("look_at_brush");  
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("wiggle_ears");  
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("feet_wiggle_synchronized"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("slow_blink"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("open_mouth");  
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("slow_blink");  
		roomCharacterInfo.animationStringsPlayOrder.Add("wiggle_ears");  
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("open_mouth"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("growl_giggle");  
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint");  
		roomCharacterInfo.animationStringsPlayOrder.Add("feet_wiggle");   
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint");  
		roomCharacterInfo.animationStringsPlayOrder.Add("open_mouth");   
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint");    
		roomCharacterInfo.animationStringsPlayOrder.Add("look_at_brush"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint");   
		roomCharacterInfo.animationStringsPlayOrder.Add("chuckle");   
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("feet_wiggle_synchronized");  
		roomCharacterInfo.animationStringsPlayOrder.Add("wiggle_ears");   
		roomCharacterInfo.animationStringsPlayOrder.Add("just_paint"); 
 		
		// The bubble scale of .86 is the only value below 1 among the rooms; the others range from
		// 1.1 to 1.27.
		roomCharacterInfo.voiceBubblePos.x = 64.9f; 
		roomCharacterInfo.voiceBubblePos.y = 278f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(.86f, .86f, .86f);
		
		return roomCharacterInfo;
	}
	
	/// <summary>
	/// Builds the Having a Bad Day character at y -167.02 with a uniform .9 scale, the same scale
	/// as Forgeries and Portraits II.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_HavingABadDay() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -215.4f;
		roomCharacterInfo.myPosition.y = -167.02f;
		roomCharacterInfo.myScale = new Vector3 (.9f, .9f, .9f);
		roomCharacterInfo.mySkeletonDataAsset = sda_having_a_bad_day;
		// The value .8 is used by no other room.
		roomCharacterInfo.portraitScaleXPosPercent = .8f;		
		
		// The landscape value is .16, second only to Training Hall's .17, and the portrait value
		// is .02, the same as Good Advice.
		roomCharacterInfo.scootBorderLandscapePercent = .16f; 
		roomCharacterInfo.scootBorderPortraitPercent = .02f; 
		
		// There are 19 entries, nine of them just_rain, and the list ends with two just_rain in a
		// row. just_rain_with_dialogue appears once, in the eighth position, and is a distinct
		// string from just_rain.
		roomCharacterInfo.animationStringsPlayOrder.Add("sneer");  
        roomCharacterInfo.animationStringsPlayOrder.Add("just_rain");  
        roomCharacterInfo.animationStringsPlayOrder.Add("head_jerk");  
        roomCharacterInfo.animationStringsPlayOrder.Add("just_rain");     
        roomCharacterInfo.animationStringsPlayOrder.Add("just_rain"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("waist_pivot");     
        roomCharacterInfo.animationStringsPlayOrder.Add("just_rain");     
        roomCharacterInfo.animationStringsPlayOrder.Add("just_rain_with_dialogue");     
        roomCharacterInfo.animationStringsPlayOrder.Add("slouch"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("just_rain");     
        roomCharacterInfo.animationStringsPlayOrder.Add("sneer");     
        roomCharacterInfo.animationStringsPlayOrder.Add("sneer"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("just_rain");     
        roomCharacterInfo.animationStringsPlayOrder.Add("waist_pivot");     
        roomCharacterInfo.animationStringsPlayOrder.Add("just_rain"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("head_jerk");     
        roomCharacterInfo.animationStringsPlayOrder.Add("slouch");     
        roomCharacterInfo.animationStringsPlayOrder.Add("just_rain");    
        roomCharacterInfo.animationStringsPlayOrder.Add("just_rain"); 
		
		// The bubble is at x 76.7, y 352.6 with scale 1.1. The y value is identical to Good
		// Advice's.
		roomCharacterInfo.voiceBubblePos.x = 76.7f; 
		roomCharacterInfo.voiceBubblePos.y = 352.6f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.1f, 1.1f, 1.1f);
		
		return roomCharacterInfo;
	}
	
	/// <summary>
	/// Builds the Good Advice character at x -210.3, y -158.2 with a uniform .92 scale.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_GoodAdvice() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -210.3f;
		roomCharacterInfo.myPosition.y = -158.2f;
		roomCharacterInfo.myScale = new Vector3 (.92f, .92f, .92f);
		roomCharacterInfo.mySkeletonDataAsset = sda_good_advice;
		// The value .7 is the most common portraitScaleXPosPercent and is shared with six other
		// rooms.
		roomCharacterInfo.portraitScaleXPosPercent = .7f;		
		
		// The landscape value is .11 and the portrait value is .02. Big Time Bugs and Animal
		// Dilemmas also use .11 for landscape but .06 for portrait.
		roomCharacterInfo.scootBorderLandscapePercent = .11f; 
		roomCharacterInfo.scootBorderPortraitPercent = .02f; 
		
		// There are 17 entries, nine of them floating. floating, floating_blink and
		// floating_with_dialogue are three distinct names, and invisible appears once in the sixth
		// position.
		roomCharacterInfo.animationStringsPlayOrder.Add("head_trace_square"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("floating");  
        roomCharacterInfo.animationStringsPlayOrder.Add("floating_blink"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("floating");  
        roomCharacterInfo.animationStringsPlayOrder.Add("floating"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("invisible");  
        roomCharacterInfo.animationStringsPlayOrder.Add("floating"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("floating_with_dialogue");  
        roomCharacterInfo.animationStringsPlayOrder.Add("prayer_gesture"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("floating");  
        roomCharacterInfo.animationStringsPlayOrder.Add("head_trace_square"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("floating");  
        roomCharacterInfo.animationStringsPlayOrder.Add("floating"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("floating_blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("prayer_gesture"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("floating");  
        roomCharacterInfo.animationStringsPlayOrder.Add("floating"); 
		
		// The bubble is at x 63.57 with the same y of 352.6 as Having a Bad Day, and scale 1.1.
		roomCharacterInfo.voiceBubblePos.x = 63.57f; 
		roomCharacterInfo.voiceBubblePos.y = 352.6f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.1f, 1.1f, 1.1f);
		
		return roomCharacterInfo;
	}
	
	/// <summary>
	/// Builds the Big Time Bugs character. Its .76 scale is the smallest of any room and is shared
	/// only with Curiosities.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_BigTimeBugs() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -220.1f;
		roomCharacterInfo.myPosition.y = -152.8f;
		roomCharacterInfo.myScale = new Vector3 (.76f, .76f, .76f);
		roomCharacterInfo.mySkeletonDataAsset = sda_big_time_bugs;
		roomCharacterInfo.portraitScaleXPosPercent = .7f;		
		
		// These are the same .11 and .06 border values as Animal Dilemmas.
		roomCharacterInfo.scootBorderLandscapePercent = .11f; 
		roomCharacterInfo.scootBorderPortraitPercent = .06f; 
		
		// There are 17 entries. nod_and_caress appears seven times and head2_rotate three times.
		// The dialogue variant here is spelled nod_and_caress_with_dialog, ending in dialog rather
		// than dialogue, and it is stored exactly as written.
		roomCharacterInfo.animationStringsPlayOrder.Add("head2_rotate"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("nod_and_caress");  
        roomCharacterInfo.animationStringsPlayOrder.Add("double_take"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("nod_and_caress");  
        roomCharacterInfo.animationStringsPlayOrder.Add("nod_and_caress"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("toss_bills");  
        roomCharacterInfo.animationStringsPlayOrder.Add("nod_and_caress"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("nod_and_caress_with_dialog");  
        roomCharacterInfo.animationStringsPlayOrder.Add("tap_feet"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("nod_and_caress");  
        roomCharacterInfo.animationStringsPlayOrder.Add("head2_rotate"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("nod_and_caress");  
        roomCharacterInfo.animationStringsPlayOrder.Add("head2_rotate"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("toss_bills");  
        roomCharacterInfo.animationStringsPlayOrder.Add("double_take"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("tap_feet");  
        roomCharacterInfo.animationStringsPlayOrder.Add("nod_and_caress"); 
		
		// The bubble is at x 27, the smallest bubble x of any room, and y 376.59. Its scale of
		// 1.27 is the largest bubble scale.
		roomCharacterInfo.voiceBubblePos.x = 27f; 
		roomCharacterInfo.voiceBubblePos.y = 376.59f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.27f, 1.27f, 1.27f);
		
		return roomCharacterInfo;
	}
	
	
	/// <summary>
	/// Builds the Animal Dilemmas character. Its y of -179.46 is the lowest of any room, and it
	/// uses a uniform .79 scale.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_AnimalDilemmas() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -214.64f;
		roomCharacterInfo.myPosition.y = -179.46f;
		roomCharacterInfo.myScale = new Vector3 (.79f, .79f, .79f);
		roomCharacterInfo.mySkeletonDataAsset = sda_animal_dilemmas;
		roomCharacterInfo.portraitScaleXPosPercent = .7f;		
		
		// These are the same .11 and .06 border values as Big Time Bugs.
		roomCharacterInfo.scootBorderLandscapePercent = .11f; 
		roomCharacterInfo.scootBorderPortraitPercent = .06f;   
		
		// There are 26 entries, seven of them do_nothing. Numbered names such as
		// try_pull_out_hand1 and try_pull_out_hand2, or frustrated1 and frustrated2, are separate
		// strings. Renaming one does not affect the other.
		roomCharacterInfo.animationStringsPlayOrder.Add("grunt");   
        roomCharacterInfo.animationStringsPlayOrder.Add("brow_and_nostrils"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("try_pull_out_hand1");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("try_pull_out_hand2");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("frustrated1"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("try_pull_out_hand2");   
        roomCharacterInfo.animationStringsPlayOrder.Add("frustrated2"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("try_pull_out_hand1");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("pull_with_other_arm");  
        roomCharacterInfo.animationStringsPlayOrder.Add("brow_and_nostrils"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("try_pull_out_hand1");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("grunt");    
		roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
		roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("try_pull_out_hand2");    
        roomCharacterInfo.animationStringsPlayOrder.Add("pull_with_other_arm");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
		
		// The bubble is at x 82.9 and y 428.5, close to Home Sweet Home's 428.76, and these two
		// are the highest bubble y values. The scale is 1.26.
		roomCharacterInfo.voiceBubblePos.x = 82.9f; 
		roomCharacterInfo.voiceBubblePos.y = 428.5f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.26f, 1.26f, 1.26f);
	
	
		return roomCharacterInfo;
	}
	
		
	/// <summary>
	/// Builds the Scenes from Dreams character. Its x of -243.92 is the most negative x of any
	/// room, and it uses a uniform .92 scale.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_ScenesFromDreams() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -243.92f;
		roomCharacterInfo.myPosition.y = -157.53f;
		roomCharacterInfo.myScale = new Vector3 (.92f, .92f, .92f);
		roomCharacterInfo.mySkeletonDataAsset = sda_scenes_from_dreams;
		roomCharacterInfo.portraitScaleXPosPercent = .79f;
		
		// The landscape value is .12 and the portrait value is .06. Three other rooms use the same
		// .06 portrait value with a different landscape value.
		roomCharacterInfo.scootBorderLandscapePercent = .12f; 
		roomCharacterInfo.scootBorderPortraitPercent = .06f; 

		
		// There are 24 entries, starting with smoke_rings and ending with do_nothing. blink
		// appears five times, jab_paintbrush three times and lean_forward_and_jab twice.
		roomCharacterInfo.animationStringsPlayOrder.Add("smoke_rings");  
        roomCharacterInfo.animationStringsPlayOrder.Add("cock_head"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("jab_paintbrush");   
        roomCharacterInfo.animationStringsPlayOrder.Add("back_rotate"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("tap_foot");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("tap_foot"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("lean_forward_and_jab");   
        roomCharacterInfo.animationStringsPlayOrder.Add("cock_head"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("smoke_rings");   
        roomCharacterInfo.animationStringsPlayOrder.Add("jab_paintbrush"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("back_rotate"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("tap_foot");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("lean_forward_and_jab"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("jab_paintbrush"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        
		// The bubble is at x 65.62, y 385.03 with scale 1.1.
		roomCharacterInfo.voiceBubblePos.x = 65.62f; 
		roomCharacterInfo.voiceBubblePos.y = 385.03f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.1f, 1.1f, 1.1f);
	
		return roomCharacterInfo;
	}
	
	
	/// <summary>
	/// Builds the Home Sweet Home character at x -227.56, y -165.14 with a uniform .85 scale, a
	/// scale no other room uses.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_HomeSweetHome() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -227.56f;
		roomCharacterInfo.myPosition.y = -165.14f;
		roomCharacterInfo.myScale = new Vector3 (.85f, .85f, .85f);
		roomCharacterInfo.mySkeletonDataAsset = sda_home_sweet_home;
		roomCharacterInfo.portraitScaleXPosPercent = .79f;
		
		// The landscape value is .13 and the portrait value is .06.
		roomCharacterInfo.scootBorderLandscapePercent = .13f; 
		roomCharacterInfo.scootBorderPortraitPercent = .06f; 

		
		// There are 34 entries. Every name except do_nothing starts with man_ or lady_. man_blink
		// appears 14 times and lady_blink six times. The pairs man_fall_asleep and
		// lady_fall_asleep, and man_headbob and lady_headbob, are separate strings.
		roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("lady_blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("lady_fall_asleep");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("man_slam_brush");    
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("lady_blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("lady_blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("lady_headbob");   
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("man_headbob"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("man_left_hand_twitch");   
        roomCharacterInfo.animationStringsPlayOrder.Add("man_fall_asleep");   
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("lady_blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("man_slam_brush");  
        roomCharacterInfo.animationStringsPlayOrder.Add("man_blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("lady_blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("lady_headbob");    
        roomCharacterInfo.animationStringsPlayOrder.Add("lady_blink");   
        

        	
		// At x 119.3 and y 428.76 this bubble has the largest x and y of any room. The scale is
		// 1.2.
		roomCharacterInfo.voiceBubblePos.x = 119.3f; 
		roomCharacterInfo.voiceBubblePos.y = 428.76f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.2f, 1.2f, 1.2f);
	
		return roomCharacterInfo;
	}
	
	/// <summary>
	/// Builds the Forgeries character at x -240.5, y -170 with a uniform .9 scale.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_Forgeries() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -240.5f;
		roomCharacterInfo.myPosition.y = -170f;
		roomCharacterInfo.myScale = new Vector3 (.9f, .9f, .9f);
		roomCharacterInfo.mySkeletonDataAsset = sda_forgeries;
		roomCharacterInfo.portraitScaleXPosPercent = .7f;		
		
		// The portrait value of .002 is the smallest positive portrait border of any room. The
		// landscape value is .13.
		roomCharacterInfo.scootBorderLandscapePercent = .13f; 
		roomCharacterInfo.scootBorderPortraitPercent = .002f; 
		
		// There are 35 entries, 16 of them blink. expose1 appears twice, and each time expose2
		// follows two entries later. The list ends on expose2.
		roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("toothy_smile");  
        roomCharacterInfo.animationStringsPlayOrder.Add("come_here");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("fidget_closed_hands");    
        roomCharacterInfo.animationStringsPlayOrder.Add("toothy_smile");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("shifty_eyes");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");  
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("expose1");  
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("expose2"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("shake_coat");  
        roomCharacterInfo.animationStringsPlayOrder.Add("fidget_closed_hands");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("come_here");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");     
        roomCharacterInfo.animationStringsPlayOrder.Add("toothy_smile");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("expose1");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("expose2");   

		
		// The bubble is at x 102.2, y 399.18 with scale 1.2.
		roomCharacterInfo.voiceBubblePos.x = 102.2f; 
		roomCharacterInfo.voiceBubblePos.y = 399.18f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.2f, 1.2f, 1.2f);
	
		return roomCharacterInfo;
	}
	
	
	/// <summary>
	/// Builds the Curiosities character at x -190.72, y -165.95 with the smallest scale, .76, which
	/// it shares with Big Time Bugs.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_Curiosities() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -190.72f;
		roomCharacterInfo.myPosition.y = -165.95f;
		roomCharacterInfo.myScale = new Vector3 (.76f, .76f, .76f);
		roomCharacterInfo.mySkeletonDataAsset = sda_curiosities;
		roomCharacterInfo.portraitScaleXPosPercent = .7f;		
		
		roomCharacterInfo.scootBorderLandscapePercent = .13f; 
		// The portrait value of -.03 is the only negative border value in this class. No method
		// here clamps or validates it, so it is passed through as given.
		roomCharacterInfo.scootBorderPortraitPercent = -.03f; 

		// There are 30 entries, and do_nothing fills 17 of them, more than half. That includes two
		// back-to-back pairs early on and three more pairs later.
		roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("wiggle_ears"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("lower_palette_and_left_hand");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");  
        roomCharacterInfo.animationStringsPlayOrder.Add("close_mouth");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("look_at_paintbrush");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("wiggle_ears");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("wiggle_ears");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("close_mouth");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("lower_palette_and_left_hand");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("look_at_paintbrush");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");     
		
		// The bubble is at x 48.6, y 350.78 with scale 1.26, the same scale as Animal Dilemmas.
		roomCharacterInfo.voiceBubblePos.x = 48.6f; 
		roomCharacterInfo.voiceBubblePos.y = 350.78f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.26f, 1.26f, 1.26f);
	
		return roomCharacterInfo;
	}
	
	/// <summary>
	/// Builds the Portraits II character. Its y of -13.5 places it next to Portraits rather than
	/// with the other rooms, and it uses a uniform .9 scale.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_PortraitsII() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -211.37f;
		roomCharacterInfo.myPosition.y = -13.5f;
		roomCharacterInfo.myScale = new Vector3 (.9f, .9f, .9f);
		roomCharacterInfo.mySkeletonDataAsset = sda_portraits_ii;
		// At .83 this is the largest portraitScaleXPosPercent of any room.
		roomCharacterInfo.portraitScaleXPosPercent = .83f;		
		
		// The landscape value is .15 and the portrait value is .05.
		roomCharacterInfo.scootBorderLandscapePercent = .15f; 
		roomCharacterInfo.scootBorderPortraitPercent = .05f; 
		
		// There are 35 entries, 15 of them do_nothing, and the list starts with two in a row.
		// change_heads, repaint_smile and face_drift appear only in this room's list, alongside
		// names shared with Portraits.
		roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("repaint_smile");   
        roomCharacterInfo.animationStringsPlayOrder.Add("duck");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("eyebrows");   
        roomCharacterInfo.animationStringsPlayOrder.Add("change_heads");   
        roomCharacterInfo.animationStringsPlayOrder.Add("repaint_smile");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("eyebrows");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
		roomCharacterInfo.animationStringsPlayOrder.Add("blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");  
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");  
        roomCharacterInfo.animationStringsPlayOrder.Add("adjust_painting");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("adjust_frame");   
        roomCharacterInfo.animationStringsPlayOrder.Add("face_drift");  
        roomCharacterInfo.animationStringsPlayOrder.Add("change_heads");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("duck");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("repaint_smile");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("adjust_painting");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("adjust_frame");     
		
		// The bubble is at x 32.77 and y 225.88, the lowest bubble y of any room, with scale 1.1.
		roomCharacterInfo.voiceBubblePos.x = 32.77f; 
		roomCharacterInfo.voiceBubblePos.y = 225.88f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.1f, 1.1f, 1.1f);
	
		return roomCharacterInfo;
	}
	
	
	/// <summary>
	/// Builds the Sports of Sorts character. Its x of -190.08 is the least negative x of any room,
	/// and it uses a uniform .93 scale.
	/// </summary>
	public RoomCharacterInfo CharacterInfo_SportsOfSorts() {
		RoomCharacterInfo roomCharacterInfo = new RoomCharacterInfo ();
	   	roomCharacterInfo.myPosition.x = -190.08f;
		roomCharacterInfo.myPosition.y = -164.1f;
		roomCharacterInfo.myScale = new Vector3 (.93f, .93f, .93f);
		roomCharacterInfo.mySkeletonDataAsset = sda_sports_of_sorts;
		roomCharacterInfo.portraitScaleXPosPercent = .7f;	
		
		// This is the only room whose landscape and portrait border values are equal, both .1.
		roomCharacterInfo.scootBorderLandscapePercent = .1f; 
		roomCharacterInfo.scootBorderPortraitPercent = .1f; 

		
		// There are 30 entries, eight of them blink. The dialogue variant is spelled
		// blink_with_dialog here, unlike Portraits' blink_with_dialogue, and it appears twice.
		// Keep the exact spelling, because the list stores the literal string.
		roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing"); 
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("hit_head");    
        roomCharacterInfo.animationStringsPlayOrder.Add("paintbrush_up_down");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink_with_dialog");   
        roomCharacterInfo.animationStringsPlayOrder.Add("spit");   
        roomCharacterInfo.animationStringsPlayOrder.Add("nod");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("hit_head");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");  
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");  
        roomCharacterInfo.animationStringsPlayOrder.Add("bend_knees");  
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("wave_paintbrush");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink_with_dialog");   
        roomCharacterInfo.animationStringsPlayOrder.Add("nod");   
        roomCharacterInfo.animationStringsPlayOrder.Add("spit");   
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("paintbrush_up_down");    
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");    
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");    
        roomCharacterInfo.animationStringsPlayOrder.Add("hit_head");      
        roomCharacterInfo.animationStringsPlayOrder.Add("blink");   
        roomCharacterInfo.animationStringsPlayOrder.Add("bend_knees");   
        roomCharacterInfo.animationStringsPlayOrder.Add("do_nothing");   
        roomCharacterInfo.animationStringsPlayOrder.Add("wave_paintbrush");   

		
		// The bubble is at x 48, y 376.3, close to Big Time Bugs' 376.59, with scale 1.1.
		roomCharacterInfo.voiceBubblePos.x = 48f; 
		roomCharacterInfo.voiceBubblePos.y = 376.3f;
		roomCharacterInfo.voiceBubbleScale = new Vector3(1.1f, 1.1f, 1.1f);
	
		// A new object is returned each time, matching the other CharacterInfo_ methods, so
		// callers never share one instance's animation list.
		return roomCharacterInfo;
	}
	
}
