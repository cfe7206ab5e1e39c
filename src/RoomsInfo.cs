/*
 * Supplies fixed layout data for each gallery room: a list of PaintingInfo records, each holding a
 * file path, a display title, a horizontal offset and a vertical fraction. A caller passes a room
 * name to GetPaintingsInfo, which compares it with fifteen exact strings and hands back, through
 * the ref parameter, the list built by that room's method. Each room method starts a new list,
 * appends entries from left to right and returns it, so no list or record is shared between calls.
 * Offsets mostly step by 208 from 0, and each room's folder prefix carries a three-digit number
 * that follows the order of the dispatch branches.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Builds and returns a generated list of PaintingInfo, holding data about the painting
/// (x and y position, filename, title)
/// </summary>

public class RoomsInfo : ZalvozoSingleton_PersistBetweenScenes <RoomsInfo>
{
	/// <summary>
	/// Spacing between neighbouring paintings. Only the second entry of each room reads this
	/// constant. Every later entry uses a literal multiple of it (index × 208; the fifth entry,
	/// index 4, gets 4 × 208 = 832), so changing the value here moves only the second painting in
	/// every room and leaves the rest where they are.
	/// </summary>
	const float standardXGap = 208f;


	/// <summary>
	/// Protected, so code outside this class and its subclasses cannot create instances with new.
	/// The body is empty because the class has no instance fields to set up, only the constant
	/// above and the list-building methods.
	/// </summary>
	protected RoomsInfo ()
	{
	}


	/// <summary>
	/// Picks the room by exact, case-sensitive string equality and assigns the freshly built list
	/// to the caller's variable through ref. This replaces the reference instead of adding to the
	/// caller's existing list. When no branch matches, including a null or empty name (string ==
	/// returns false rather than throwing), paintingsList is left exactly as passed in. A caller
	/// that must detect an unknown room has to check for an unchanged or null list itself.
	/// </summary>
	public void GetPaintingsInfo (string theRoomName, ref List <PaintingInfo> paintingsList)
	{
		// The branches are tested in order and at most one runs, since all the names differ.
		// Whole-string comparison keeps "Portraits II" from matching the "Portraits" branch.
		// Adding a room needs both a branch here and a list method below.
		if (theRoomName == "Training Hall")
		{
			// Each call builds a new list, so two requests for the same room give equal but
			// separate lists, and editing one does not change the other.
			paintingsList = PaintingsInfoList_TrainingHall();
		}
		else if (theRoomName == "Portraits")
		{
			paintingsList = PaintingsInfoList_Portraits();
		}
		else if (theRoomName == "The Nature of Things")
		{
			paintingsList = PaintingsInfoList_TheNatureOfThings();
		}
		else if (theRoomName == "Having a Bad Day")
		{
			paintingsList = PaintingsInfoList_HavingABadDay();
		}
		else if (theRoomName == "Good Advice")
		{
			paintingsList = PaintingsInfoList_GoodAdvice();
		}
		else if (theRoomName == "Big Time Bugs")
		{
			paintingsList = PaintingsInfoList_BigTimeBugs();
		}
		else if (theRoomName == "Animal Dilemmas")
		{
			paintingsList = PaintingsInfoList_AnimalDilemmas();
		}
		else if (theRoomName == "Scenes from Dreams")
		{
			paintingsList = PaintingsInfoList_ScenesFromDreams();
		}
		else if (theRoomName == "Home Sweet Home")
		{
			paintingsList = PaintingsInfoList_HomeSweetHome();
		}
		else if (theRoomName == "Forgeries")
		{
			paintingsList = PaintingsInfoList_Forgeries();
		}
		else if (theRoomName == "Curiosities")
		{
			paintingsList = PaintingsInfoList_Curiosities();
		}
		else if (theRoomName == "Portraits II")
		{
			paintingsList = PaintingsInfoList_PortraitsII();
		}
		else if (theRoomName == "Sports of Sorts")
		{
			paintingsList = PaintingsInfoList_SportsOfSorts();
		}
		else if (theRoomName == "The Archives")
		{
			paintingsList = PaintingsInfoList_TheArchives();
		}
		else if (theRoomName == "2016 US Election")
		{
			// This is the last branch. A name that equals none of the strings above falls out of
			// the chain with no assignment.
			paintingsList = PaintingsInfoList_2016USElection();
		}
	}



	/// <summary>
	/// Builds the first room, whose folder number is 001. It holds seven paintings at offsets 0
	/// through 1248; the seventh entry, index 6, sits at 6 × 208 = 1248.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_TrainingHall()
	{
		// A new list on every call, so a caller that adds to or removes from the returned list
		// does not affect what the next call returns.
		List <PaintingInfo> list = new List<PaintingInfo>();
		// Folder prefix that is joined to each painting's name to form filename. The trailing
		// slash matters because the names are appended with no separator of their own.
		string pathToRoom = "Paintings/001Training Hall/";
		
		// p gets a new PaintingInfo before each block of field assignments. Setting fields for the
		// next painting therefore never alters an entry that is already in the list.
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Sunflower";
		p.title = "Sunflower";
		p.xPos = 0f;
		// Across all rooms, yPercentage ranges from 0.55 to 0.69. It is set per painting and is
		// not derived from the index or from xPos.
		p.yPercentage = 0.67f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Sunrise at the Beach";
		p.title = "Sunrise at the Beach";
		p.xPos = standardXGap;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Frankenstein's Monster";
		p.title = "Frankenstein's Monster";
		// Integer literals such as 416 convert implicitly to float, giving the same value as the
		// 416f written in other rooms.
		p.xPos = 416;
		p.yPercentage = 0.65f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Volcano Island";
		p.title = "Volcano Island";
		p.xPos = 624;
		p.yPercentage = 0.60f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "A Girl with a Ponytail";
		p.title = "A Girl with a Ponytail";
		p.xPos = 832;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "High Heel";
		p.title = "High Heel";
		p.xPos = 1040f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Ostrich";
		p.title = "Ostrich";
		p.xPos = 1248f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		// Entries are appended in ascending xPos order, so the list index and the left-to-right
		// position agree in this and every other room method.
		return list;
	}
	
	
		
	
	/// <summary>
	/// Nine paintings at 0 through 1664 (8 × 208). The title and the name part of filename are
	/// identical for every entry, including the parentheses in the second.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_Portraits()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/002Portraits/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Skinny Santa";
		p.title = "Skinny Santa";
		p.xPos = 0f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "The Matchsticks Mia, Milo and Mitch(left to right)";
		p.title = "The Matchsticks Mia, Milo and Mitch(left to right)";
		p.xPos = standardXGap;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Calisthenics with Farmer Joe";
		p.title = "Calisthenics with Farmer Joe";
		p.xPos = 416f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Portrait of a Guy Watching TV Way Too Close";
		p.title = "Portrait of a Guy Watching TV Way Too Close";
		p.xPos = 624f;
		p.yPercentage = 0.64f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Pony Close-up";
		p.title = "Pony Close-up";
		p.xPos = 832f;
		p.yPercentage = 0.64f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Man vs. Duck";
		p.title = "Man vs. Duck";
		p.xPos = 1040f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Falling Log Flattening Man";
		p.title = "Falling Log Flattening Man";
		p.xPos = 1248f;
		p.yPercentage = 0.68f;
		list.Add (p);


		// A blank line sits above this block but no entry is missing: offsets continue unbroken
		// from 1248 to 1456.
		p = new PaintingInfo();
		p.filename = pathToRoom + "The Face of Halloween";
		p.title = "The Face of Halloween";
		p.xPos = 1456f;
		p.yPercentage = 0.65f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Conjoined Twins in a Turtleneck";
		p.title = "Conjoined Twins in a Turtleneck";
		p.xPos = 1664f;
		p.yPercentage = 0.60f;
		list.Add (p);
		


		
		return list;
	}


	
	
	/// <summary>
	/// Fifteen paintings, the longest list in the class. Offsets follow index × 208 only up to
	/// index 11; the last three entries are placed by hand-written values.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_TheNatureOfThings()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/003The Nature of Things/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Fourth Thursday Fowl";
		p.title = "Fourth Thursday Fowl";
		p.xPos = 0f;
		p.yPercentage = 0.66f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "A Pony Crossing the Rio Grande";
		p.title = "A Pony Crossing the Rio Grande";
		p.xPos = standardXGap;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Supersized Seed";
		p.title = "Supersized Seed";
		p.xPos = 416f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Duckling's First Steps";
		p.title = "Duckling's First Steps";
		p.xPos = 624f;
		p.yPercentage = 0.64f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Surfing Elephant";
		p.title = "Surfing Elephant";
		p.xPos = 832;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "A Camel Poolside at the Oasis";
		p.title = "A Camel Poolside at the Oasis";
		p.xPos = 1040f;
		p.yPercentage = 0.64f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Why the Chicken Didn't Cross the Road";
		p.title = "Why the Chicken Didn't Cross the Road";
		p.xPos = 1248f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "One Billion Volt Surprise";
		p.title = "One Billion Volt Surprise";
		p.xPos = 1456f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Deer Taking the Alligator Ferry";
		p.title = "Deer Taking the Alligator Ferry";
		p.xPos = 1664f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Prickly Green Desert Canteen";
		p.title = "Prickly Green Desert Canteen";
		p.xPos = 1872f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Friendly Fire";
		p.title = "Friendly Fire";
		p.xPos = 2080f;
		p.yPercentage = 0.68f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "It's a Banana Bonanza!";
		p.title = "It's a Banana Bonanza!";
		// Index 11 is the last entry whose offset equals its index times 208: 11 × 208 = 2288.
		p.xPos = 2288f;
		p.yPercentage = 0.56f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Film of a Sunrise";
		p.title = "Film of a Sunrise";
		// From here the gap is 218.4 for two steps (2288 → 2506.4 → 2724.8) and then 208 again (→
		// 2932.8). Compared with index × 208, the last three entries therefore sit 10.4, 20.8 and
		// 20.8 further right (2496, 2704 and 2912 would be the plain values).
		p.xPos = 2506.40f;
		p.yPercentage = 0.59f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "It's a Totally Turtle Day!";
		p.title = "It's a Totally Turtle Day!";
		p.xPos = 2724.80f;
		p.yPercentage = 0.64f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Lab Rat Forcing a Smile";
		p.title = "Lab Rat Forcing a Smile";
		p.xPos = 2932.80f;
		p.yPercentage = 0.61f;
		list.Add (p);
		
		
		return list;
	}
	
	
	
	/// <summary>
	/// Eleven paintings at 0 through 2080 (10 × 208). The folder prefix writes the room as "Having
	/// A Bad Day" with a capital A, while the dispatch branch matches "Having a Bad Day". The
	/// folder text and the room name are separate strings and must be kept in step by hand.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_HavingABadDay()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/004Having A Bad Day/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Puppy Walking the Plank";
		p.title = "Puppy Walking the Plank";
		p.xPos = 0f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Shirt and Tie and Mustard Gone Awry";
		p.title = "Shirt and Tie and Mustard Gone Awry";
		p.xPos = standardXGap;
		p.yPercentage = 0.68f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Big Trouble in Math Class";
		p.title = "Big Trouble in Math Class";
		p.xPos = 416f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "The Children Escaped and I'm Out of Toadstool";
		p.title = "The Children Escaped and I'm Out of Toadstool";
		p.xPos = 624f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		// The title ends with a question mark that filename leaves out. Filename and title cannot
		// be derived from each other here and must be edited separately.
		p.filename = pathToRoom + "What's that Hissing Sound";
		p.title = "What's that Hissing Sound?";
		p.xPos = 832f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Surprise Visitor Makes a Big Impression";
		p.title = "Surprise Visitor Makes a Big Impression";
		p.xPos = 1040f;
		p.yPercentage = 0.59f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Outfoxed by a Rabbit";
		p.title = "Outfoxed by a Rabbit";
		p.xPos = 1248f;
		p.yPercentage = 0.59f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Mugged While Tightrope Walking";
		p.title = "Mugged While Tightrope Walking";
		p.xPos = 1456f;
		p.yPercentage = 0.64f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Damsel in Distress";
		p.title = "Damsel in Distress";
		p.xPos = 1664f;
		p.yPercentage = 0.64f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Late for Work, the Ninja Forgets his Nunchuks";
		p.title = "Late for Work, the Ninja Forgets his Nunchuks";
		p.xPos = 1872f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Referee Gets Issued New Stripes";
		p.title = "Referee Gets Issued New Stripes";
		p.xPos = 2080f;
		p.yPercentage = 0.64f;
		list.Add (p);

			
		return list;
	}
	
	
	
	/// <summary>
	/// Eleven paintings at 0 through 2080. For every entry, the title and the file-name text match
	/// exactly, commas included.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_GoodAdvice()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/005Good Advice/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Righty Tighty, Lefty Loosey";
		p.title = "Righty Tighty, Lefty Loosey";
		p.xPos = 0f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Swipe This Side";
		p.title = "Swipe This Side";
		p.xPos = standardXGap;
		p.yPercentage = 0.64f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Never Catch a Falling Star Bare-Handed";
		p.title = "Never Catch a Falling Star Bare-Handed";
		p.xPos = 416f;
		p.yPercentage = 0.56f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Avoid the Deathstick";
		p.title = "Avoid the Deathstick";
		p.xPos = 624f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Stay the Rays From Your Gaze";
		p.title = "Stay the Rays From Your Gaze";
		p.xPos = 832f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Be Careful What You Fish For";
		p.title = "Be Careful What You Fish For";
		p.xPos = 1040f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		// The longest title in this room. Nothing in the class shortens or wraps titles, so the
		// full string is passed on as written.
		p.filename = pathToRoom + "On the Day of the Apocalypse, Treat Yourself to a Popsicle";
		p.title = "On the Day of the Apocalypse, Treat Yourself to a Popsicle";
		p.xPos = 1248f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Everything Looks Better with a Flame Job";
		p.title = "Everything Looks Better with a Flame Job";
		p.xPos = 1456f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Don't Waste Your Time Trying This";
		p.title = "Don't Waste Your Time Trying This";
		p.xPos = 1664f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Don't Shake Hands with a Polar Bear";
		p.title = "Don't Shake Hands with a Polar Bear";
		p.xPos = 1872f;
		p.yPercentage = 0.68f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Keep Both Hands On the Wheel";
		p.title = "Keep Both Hands On the Wheel";
		p.xPos = 2080f;
		p.yPercentage = 0.62f;
		list.Add (p);
				
		return list;
	}
	
	
	
	/// <summary>
	/// Eleven paintings at 0 through 2080. The title and the file-name text are identical for each
	/// entry.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_BigTimeBugs()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/006Big Time Bugs/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Ant Wearing a Top hat";
		p.title = "Ant Wearing a Top hat";
		p.xPos = 0f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Enormous Ant Goes Sightseeing";
		p.title = "Enormous Ant Goes Sightseeing";
		p.xPos = standardXGap;
		p.yPercentage = 0.68f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Gnat Singing Nobody Does it Better";
		p.title = "Gnat Singing Nobody Does it Better";
		p.xPos = 416f;
		p.yPercentage = 0.66f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Ladybug Laying Off a Leafcutter Ant";
		p.title = "Ladybug Laying Off a Leafcutter Ant";
		p.xPos = 624f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Deer Tick Flying First Class";
		p.title = "Deer Tick Flying First Class";
		p.xPos = 832f;
		p.yPercentage = 0.64f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Locust Driving a Lotus";
		p.title = "Locust Driving a Lotus";
		p.xPos = 1040f;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Ant in Pants";
		p.title = "Ant in Pants";
		p.xPos = 1248f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		// The periods in this name are kept in both filename and title. Like every filename here,
		// it has no separate extension part.
		p.filename = pathToRoom + "B.B. Bee";
		p.title = "B.B. Bee";
		p.xPos = 1456f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Butterfly Looting a Watermelon";
		p.title = "Butterfly Looting a Watermelon";
		p.xPos = 1664f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Monarch Monarchy";
		p.title = "Monarch Monarchy";
		p.xPos = 1872f;
		p.yPercentage = 0.55f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Walking Stick Smoking a Cigar";
		p.title = "Walking Stick Smoking a Cigar";
		p.xPos = 2080f;
		p.yPercentage = 0.6f;
		list.Add (p);
				
		return list;
	}
	
	
	
	/// <summary>
	/// Eleven paintings at 0 through 2080. The sixth through eleventh entries alternate between the
	/// vertical fractions 0.6 and 0.68 or 0.65, chosen per painting.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_AnimalDilemmas()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/007Animal Dilemmas/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Stallion Caught Wearing High Heels";
		p.title = "Stallion Caught Wearing High Heels";
		p.xPos = 0f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Baby Mouse Plays with a Rattle";
		p.title = "Baby Mouse Plays with a Rattle";
		p.xPos = standardXGap;
		p.yPercentage = 0.68f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "The Over-Privileged Pony Avoids Eye Contact with a Mixed-Breed";
		p.title = "The Over-Privileged Pony Avoids Eye Contact with a Mixed-Breed";
		p.xPos = 416f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "A Clue in the Case of the Burglarized Beehive";
		p.title = "A Clue in the Case of the Burglarized Beehive";
		p.xPos = 624f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Bat Awakens Next to a Black Hole";
		p.title = "Bat Awakens Next to a Black Hole";
		p.xPos = 832f;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Giraffe Learns He Has Jury Duty";
		p.title = "Giraffe Learns He Has Jury Duty";
		p.xPos = 1040f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		// As in the bad-day room, the title carries a question mark that the file name does not.
		p.filename = pathToRoom + "Pregnant Again, Mr. Seahorse";
		p.title = "Pregnant Again, Mr. Seahorse?";
		p.xPos = 1248f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Suspects in the Hen House Incursion";
		p.title = "Suspects in the Hen House Incursion";
		p.xPos = 1456f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Dragonfly Wants a Piece of Pie";
		p.title = "Dragonfly Wants a Piece of Pie";
		p.xPos = 1664f;
		p.yPercentage = 0.65f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Emily Worm Wishes the Waiter Would Bring More Tea";
		p.title = "Emily Worm Wishes the Waiter Would Bring More Tea";
		p.xPos = 1872f;
		p.yPercentage = 0.68f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Panda Caught in a Lie";
		p.title = "Panda Caught in a Lie";
		p.xPos = 2080f;
		p.yPercentage = 0.6f;
		list.Add (p);
				
		return list;
	}
	
	
	
	/// <summary>
	/// Ten paintings at 0 through 1872 (9 × 208).
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_ScenesFromDreams()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/008Scenes from Dreams/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Infinite Roadtrip";
		p.title = "Infinite Roadtrip";
		p.xPos = 0f;
		p.yPercentage = 0.66f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Pencil Rain";
		p.title = "Pencil Rain";
		p.xPos = standardXGap;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Secret Agent Crab Zip-lining to Safety";
		p.title = "Secret Agent Crab Zip-lining to Safety";
		p.xPos = 416f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Stairway to Kevin";
		p.title = "Stairway to Kevin";
		p.xPos = 624f;
		p.yPercentage = 0.65f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Snowman is an Island";
		p.title = "Snowman is an Island";
		p.xPos = 832f;
		p.yPercentage = 0.65f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Bubblegum Skycar Highway";
		p.title = "Bubblegum Skycar Highway";
		p.xPos = 1040f;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Clouds On Fire";
		p.title = "Clouds On Fire";
		p.xPos = 1248f;
		p.yPercentage = 0.65f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "March of the Drumsticks";
		p.title = "March of the Drumsticks";
		p.xPos = 1456f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Meandering Tulip";
		p.title = "Meandering Tulip";
		p.xPos = 1664f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		// Filename and title differ here by more than punctuation. Filename is lower-case after
		// the opening words and has no quotes, while the title starts with a space and wraps the
		// sign's words in single quotes. The title cannot be rebuilt from the file name.
		p.filename = pathToRoom + "No Soliciting reads the sign to the twister";
		p.title = " 'No Soliciting' Reads the Sign to the Twister";
		p.xPos = 1872f;
		p.yPercentage = 0.6f;
		list.Add (p);
		
		return list;
	}
	
	
	
	/// <summary>
	/// Eleven paintings at 0 through 2080.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_HomeSweetHome()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/009Home Sweet Home/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Wine and Cheese and Window";
		p.title = "Wine and Cheese and Window";
		p.xPos = 0f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Balloon Makes Its Getaway";
		p.title = "Balloon Makes Its Getaway";
		p.xPos = standardXGap;
		p.yPercentage = 0.68f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "I Think It's Lemonade";
		p.title = "I Think It's Lemonade";
		p.xPos = 416f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Le Parfum Tres Cher";
		p.title = "Le Parfum Tres Cher";
		p.xPos = 624f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Broken Window, Angry Neighbor";
		p.title = "Broken Window, Angry Neighbor";
		p.xPos = 832f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		// Another entry whose title adds a question mark that its filename lacks.
		p.filename = pathToRoom + "What's He Building in There";
		p.title = "What's He Building in There?";
		p.xPos = 1040f;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Time to Set the Time";
		p.title = "Time to Set the Time";
		p.xPos = 1248f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Mailbox Security Cam";
		p.title = "Mailbox Security Cam";
		p.xPos = 1456f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Leopard Skin Lamp";
		p.title = "Leopard Skin Lamp";
		p.xPos = 1664f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Where the Streets Have No Name";
		p.title = "Where the Streets Have No Name";
		p.xPos = 1872f;
		p.yPercentage = 0.6f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Satan is My Neighbor";
		p.title = "Satan is My Neighbor";
		p.xPos = 2080f;
		p.yPercentage = 0.58f;
		list.Add (p);
				
		return list;
	}
	
	
	
	/// <summary>
	/// Ten paintings at 0 through 1872.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_Forgeries()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/010Forgeries/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Tomato Pop";
		p.title = "Tomato Pop";
		p.xPos = 0f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Gentlemen Prefer Strawberries";
		p.title = "Gentlemen Prefer Strawberries";
		p.xPos = standardXGap;
		p.yPercentage = 0.68f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Mondo Boxes";
		p.title = "Mondo Boxes";
		p.xPos = 416f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "The Resultant Vocalization of Uncontainable Inner Turbulence";
		p.title = "The Resultant Vocalization of Uncontainable Inner Turbulence";
		p.xPos = 624f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Nude Gracefully Fleeing from Bees";
		p.title = "Nude Gracefully Fleeing from Bees";
		p.xPos = 832f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		// Single quotes are kept in filename here. The ninth entry of the last room does the
		// opposite: its file name drops the apostrophe its title shows.
		p.filename = pathToRoom + "The 'Dreaming' Mistress";
		p.title = "The 'Dreaming' Mistress";
		p.xPos = 1040f;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Girl with a Pearl Handled Snub Nose .38";
		p.title = "Girl with a Pearl Handled Snub Nose .38";
		p.xPos = 1248f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Crazy Stairs";
		p.title = "Crazy Stairs";
		p.xPos = 1456f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Self-Portrait of a Self-Debaser";
		p.title = "Self-Portrait of a Self-Debaser";
		p.xPos = 1664f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Modern Day Water Lilies";
		p.title = "Modern Day Water Lilies";
		p.xPos = 1872f;
		p.yPercentage = 0.63f;
		list.Add (p);
				
		return list;
	}
	
	
	
	/// <summary>
	/// Fourteen paintings. Offsets equal index × 208 through 2288, and the last two reuse the
	/// 2506.4 and 2724.8 values from the fifteen-painting room.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_Curiosities()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/011Curiosities/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Parking Brake of the Sea";
		p.title = "Parking Brake of the Sea";
		p.xPos = 0f;
		p.yPercentage = 0.65f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "The Antidote";
		p.title = "The Antidote";
		p.xPos = standardXGap;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Double Rainbow!!";
		p.title = "Double Rainbow!!";
		p.xPos = 416f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Autopsy of an Orange";
		p.title = "Autopsy of an Orange";
		p.xPos = 624f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Busted Sun";
		p.title = "Busted Sun";
		p.xPos = 832f;
		p.yPercentage = 0.64f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Rabbit Skull Ring";
		p.title = "Rabbit Skull Ring";
		p.xPos = 1040f;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Sensible Bling";
		p.title = "Sensible Bling";
		p.xPos = 1248f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Future Wine";
		p.title = "Future Wine";
		p.xPos = 1456f;
		p.yPercentage = 0.63f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "A Lovestruck Leaf";
		p.title = "A Lovestruck Leaf";
		p.xPos = 1664f;
		p.yPercentage = 0.63f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Viking Ship Chapeau";
		p.title = "Viking Ship Chapeau";
		p.xPos = 1872f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Hazardous Love";
		p.title = "Hazardous Love";
		p.xPos = 2080f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Unreliable Clock";
		p.title = "Unreliable Clock";
		p.xPos = 2288f;
		p.yPercentage = 0.64f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Zipper Parade";
		p.title = "Zipper Parade";
		// Index 12 would give 12 × 208 = 2496, but this entry is at 2506.4, 10.4 further right.
		// The next one is 20.8 beyond 13 × 208 = 2704.
		p.xPos = 2506.40f;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Jupiter Hollowed";
		p.title = "Jupiter Hollowed";
		p.xPos = 2724.80f;
		p.yPercentage = 0.62f;
		list.Add (p);
				
		return list;
	}
	
	
	
	/// <summary>
	/// Ten paintings at 0 through 1872. The folder number is 012, one after the previous room,
	/// matching this room's place in the dispatch chain.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_PortraitsII()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/012Portraits II/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Idiot Dancing";
		p.title = "Idiot Dancing";
		p.xPos = 0f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Portrait of Candy Cane with Her Son";
		p.title = "Portrait of Candy Cane with Her Son";
		p.xPos = standardXGap;
		p.yPercentage = 0.68f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Usher at the Circus Wedding";
		p.title = "Usher at the Circus Wedding";
		p.xPos = 416f;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "A Patrician and His Killer View of Vesuvius";
		p.title = "A Patrician and His Killer View of Vesuvius";
		p.xPos = 624f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Lincoln On His Inaugural Train Ride";
		p.title = "Lincoln On His Inaugural Train Ride";
		p.xPos = 832f;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Baby Beatnik with Rubber Ducky";
		p.title = "Baby Beatnik with Rubber Ducky";
		p.xPos = 1040f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Creep of the Deep";
		p.title = "Creep of the Deep";
		p.xPos = 1248f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Daydreaming Whale";
		p.title = "Daydreaming Whale";
		p.xPos = 1456f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Talk Show Host Regains Consciousness in the Midwest";
		p.title = "Talk Show Host Regains Consciousness in the Midwest";
		p.xPos = 1664f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Meet the Profiles";
		p.title = "Meet the Profiles";
		p.xPos = 1872f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
				
		return list;
	}



	/// <summary>
	/// Ten paintings at 0 through 1872. This room holds the widest spread of vertical fractions in
	/// the class, from 0.56 to 0.69.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_SportsOfSorts()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/013Sports of Sorts/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Tennis Essential";
		p.title = "Tennis Essential";
		p.xPos = 0f;
		// 0.69 here and on the sixth entry are the highest vertical fractions set anywhere in the
		// class.
		p.yPercentage = 0.69f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Easy Six";
		p.title = "Easy Six";
		p.xPos = standardXGap;
		p.yPercentage = 0.56f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "The Eleven and the One";
		p.title = "The Eleven and the One";
		p.xPos = 416f;
		p.yPercentage = 0.56f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Winner by Ringer!";
		p.title = "Winner by Ringer!";
		p.xPos = 624f;
		p.yPercentage = 0.65f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Ski Jump Wrestling";
		p.title = "Ski Jump Wrestling";
		p.xPos = 832f;
		p.yPercentage = 0.57f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Weightlifter Lifting Too Much Weight";
		p.title = "Weightlifter Lifting Too Much Weight";
		p.xPos = 1040f;
		p.yPercentage = 0.69f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Hit and Run in the Alley";
		p.title = "Hit and Run in the Alley";
		p.xPos = 1248f;
		p.yPercentage = 0.67f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Unsportsmanlike Conduct at the Chess Match";
		p.title = "Unsportsmanlike Conduct at the Chess Match";
		p.xPos = 1456f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		// This entry and the next differ only by the closing "I" or "II", so each needs its own
		// filename and title text.
		p.filename =  pathToRoom + "The Feminization of Football, Phase I";
		p.title = "The Feminization of Football, Phase I";
		p.xPos = 1664f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "The Feminization of Football, Phase II";
		p.title = "The Feminization of Football, Phase II";
		p.xPos = 1872f;
		p.yPercentage = 0.62f;
		list.Add (p);
		
		return list;
	}



	/// <summary>
	/// Twelve paintings at 0 through 2288 (11 × 208).
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_TheArchives()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/014The Archives/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Voyeuristic Demon";
		p.title = "Voyeuristic Demon";
		p.xPos = 0f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Why is This Man Slowly and Loudly Counting";
		// The title has a question mark that filename omits, the same pattern as in earlier rooms.
		p.title = "Why is This Man Slowly and Loudly Counting?";
		p.xPos = standardXGap;
		p.yPercentage = 0.68f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Little Powerhouse";
		p.title = "Little Powerhouse";
		p.xPos = 416f;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Near-Sighted Cichlid";
		p.title = "Near-Sighted Cichlid";
		p.xPos = 624f;
		p.yPercentage = 0.63f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "The Enchanted Chablis";
		p.title = "The Enchanted Chablis";
		p.xPos = 832f;
		p.yPercentage = 0.63f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Naked Multinational Piggyback Dueling at Ten Paces";
		p.title = "Naked Multinational Piggyback Dueling at Ten Paces";
		p.xPos = 1040f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Officer Axe";
		p.title = "Officer Axe";
		p.xPos = 1248f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Clouds Thinking About Cotton";
		p.title = "Clouds Thinking About Cotton";
		p.xPos = 1456f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "From Chicago to Santa Monica";
		p.title = "From Chicago to Santa Monica";
		p.xPos = 1664f;
		p.yPercentage = 0.62f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "The End of a Day in the Life of a Chord";
		p.title = "The End of a Day in the Life of a Chord";
		p.xPos = 1872f;
		p.yPercentage = 0.66f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Satan Explaining to Bigfoot Why He Should've Gotten Baptized";
		p.title = "Satan Explaining to Bigfoot Why He Should've Gotten Baptized";
		p.xPos = 2080f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "You'd Better Smile for the Smile Patrol";
		p.title = "You'd Better Smile for the Smile Patrol";
		p.xPos = 2288f;
		p.yPercentage = 0.67f;
		list.Add (p);

		return list;
	}





	/// <summary>
	/// Ten paintings at 0 through 1872. In the folder prefix the room number 015 is followed
	/// directly by a room name that itself begins with digits, so the two run together with no
	/// separator.
	/// </summary>
	public List <PaintingInfo> PaintingsInfoList_2016USElection()
	{
		List <PaintingInfo> list = new List<PaintingInfo>();
		string pathToRoom = "Paintings/0152016 US Election/";
		
		PaintingInfo p = new PaintingInfo();
		p.filename = pathToRoom + "Bernie Sanders";
		p.title = "Bernie Sanders";
		p.xPos = 0f;
		p.yPercentage = 0.58f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Chris Christie";
		p.title = "Chris Christie";
		p.xPos = standardXGap;
		p.yPercentage = 0.68f;
		list.Add (p);
		
		p = new PaintingInfo();
		p.filename = pathToRoom + "Vermin Supreme";
		p.title = "Vermin Supreme";
		p.xPos = 416f;
		p.yPercentage = 0.55f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Mike Pence";
		p.title = "Mike Pence";
		p.xPos = 624f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename =  pathToRoom + "Donald Trump";
		p.title = "Donald Trump";
		p.xPos = 832f;
		p.yPercentage = 0.6f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Jimmy McMillan";
		p.title = "Jimmy McMillan";
		p.xPos = 1040f;
		p.yPercentage = 0.66f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Tim Kaine";
		p.title = "Tim Kaine";
		p.xPos = 1248f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Hillary Clinton";
		p.title = "Hillary Clinton";
		p.xPos = 1456f;
		p.yPercentage = 0.58f;
		list.Add (p);

		p = new PaintingInfo();
		// Here the title has an apostrophe that the file-name text omits, unlike most entries,
		// where the two match exactly.
		p.filename =  pathToRoom + "Lincoln Chafee and Martin OMalley";
		p.title = "Lincoln Chafee and Martin O'Malley";
		p.xPos = 1664f;
		p.yPercentage = 0.68f;
		list.Add (p);

		p = new PaintingInfo();
		p.filename = pathToRoom + "Ted Cruz";
		p.title = "Ted Cruz";
		// Last entry, index 9, at 9 × 208 = 1872. The method returns the ten-entry list with no
		// further processing.
		p.xPos = 1872f;
		p.yPercentage = 0.61f;
		list.Add (p);
		
		return list;
	}
}
