/*
 * Holds one shared options object whose public methods, grouped under the "Test" category, write
 * diagnostics to the Unity console: the contents of the persistent data folder, a fixed build
 * string, the player's stats and beaten paintings, and the current grid of marks.
 * OnPropertyChanged raises the PropertyChanged event for any listeners. The nested attribute
 * classes only store the values passed to their constructors: a numeric range, a step size, a sort
 * priority and a display name.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SROptions
{
	/// <summary>
	/// Created once when the type initializes; Current returns this same instance on every call, so
	/// handlers attached through Current all hear its raises.
	/// </summary>
	private static readonly SROptions _current = new SROptions();
	public static SROptions Current { get { return _current; } }
	
	public event SROptionsPropertyChanged PropertyChanged;
	/// <summary>
	/// Does nothing when no handler is attached; the name is passed on unchecked, so it need not
	/// match a real member.
	/// </summary>
	public void OnPropertyChanged(string propertyName)
	{
		if (PropertyChanged != null)
			PropertyChanged(this, propertyName);
	}
	
	[Category("Test")]
	public void PrintAppDataPath() {
		Debug.Log("Application.persistentDataPath:" + Application.persistentDataPath);
		Debug.Log ("---FILES---");

		DirectoryInfo dir = new DirectoryInfo(Application.persistentDataPath);
		// Lists only files directly inside the folder, not those in its subfolders.
		FileInfo[] files = dir.GetFiles("*.*");
		foreach (FileInfo f in files){
			Debug.Log ("filename:" + f.Name);
		}
		
		Debug.Log ("---DIRECTORIES---");

		// Only immediate subfolders are listed, by name alone.
		DirectoryInfo[] dirs = dir.GetDirectories("*.*");
		foreach (DirectoryInfo d in dirs){
			Debug.Log ("directory name:" + d.Name);
		}
	}
	
	[Category("Test")]
	public void PrintBuildTimeToConsole() {
		// The logged text is a literal, so it changes only when this line is edited.
		Debug.Log ("Build time: 9:20PM 02-08-2016");
	}
	
	[Category("Test")]
	public void PrintPlayerstatsToConsole() {
		// The three prize ribbon totals come from methods on the manager, while the other counts
		// are read straight from this stats object.
		PlayerStatsData playerStats = GlobalStuffManager.Inst.playerStatsData;
		
		Debug.Log ("--- Player Stats ---");
		Debug.Log ("playerName:" + playerStats.playerName);
		Debug.Log ("NormalPrizeRibbonsWon:" + GlobalStuffManager.Inst.GetNumberOfNormalPrizeRibbonsWon());
		Debug.Log ("ProPrizeRibbonsWon:" + GlobalStuffManager.Inst.GetNumberOfProPrizeRibbonsWon());
		Debug.Log ("MasterPrizeRibbonsWon:" + GlobalStuffManager.Inst.GetNumberOfMasterPrizeRibbonsWon());
		Debug.Log ("checkmarkRibbonsWon:" + playerStats.checkmarkRibbonsWon);
		Debug.Log ("timerRibbonsWon:" + playerStats.timerRibbonsWon);
		Debug.Log ("paintRibbonsWon:" + playerStats.paintRibbonsWon);
		Debug.Log ("xRibbonsWon:" + playerStats.xRibbonsWon);
		Debug.Log ("quickFixPaintingsBeaten:" + playerStats.quickFixPaintingsBeaten);
		Debug.Log ("quickFixPaintingsBeatenWithNoXs:" + playerStats.quickFixPaintingsBeatenWithNoXs);
		Debug.Log ("quickFixPaintingsBeatenWithoutLiftingFinger:" + playerStats.quickFixPaintingsBeatenWithoutLiftingFinger);
		
		Debug.Log ("BEATEN PAINTINGS");
		foreach (string room in playerStats.roomsDict.Keys) {
			Debug.Log ("ROOM:" + room);
			// The cast throws InvalidCastException if a room's value is not a
			// List<BeatenPainting>.
			List<BeatenPainting>  beatenPaintings = (List<BeatenPainting>)playerStats.roomsDict[room];
			for (int i = 0; i < beatenPaintings.Count; i++) {
				BeatenPainting beatenPainting = beatenPaintings[i];
				// Prints the name followed by the normal, pro and master flags, e.g. "Name
				// True,False,False".
				Debug.Log (beatenPainting.paintingName + " " +  beatenPainting.beatenOnNormal + "," +  beatenPainting.beatenOnPro + "," +  beatenPainting.beatenOnMaster );
			}
		}
		
		
		
	}
	
	[Category("Test")]
	public void PrintMarksArrayToConsole() {
		
		// GameObject.Find returns null when no active object has that name, and GetComponent on it
		// then throws NullReferenceException.
		GridcelsManager gridcelsManager = GameObject.Find ("GridcelsManager").GetComponent<GridcelsManager>();
		PaintingManager paintingManager = GameObject.Find ("PaintingManager").GetComponent<PaintingManager>();
		
		// The bitmap size sets the bounds, so marksArray must be at least that large in both
		// dimensions; a 10 by 10 bitmap logs 100 lines, with y varying fastest.
		for (int x = 0; x < paintingManager.paintingBitmap.width; x++) {
			for (int y = 0; y < paintingManager.paintingBitmap.height; y++) {
				Debug.Log ("Mark at (" + x + "," + y + "):" + gridcelsManager.marksArray[x,y]);
			}
		}
		
		
		
	}
	
	
    /// <summary>
    /// Represents a range of int or float values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NumberRangeAttribute : Attribute
    {
        /// <summary>
        /// The maximum value of the range.
        /// </summary>
        public readonly double Max;
        /// <summary>
        /// The minimum value of the range.
        /// </summary>
        public readonly double Min;
        /// <summary>
        /// Initializes a new int or float range attribute.
        /// </summary>
        /// <param name="min">The minimum value of the range.</param>
        /// <param name="max">The maximum value of the range.</param>
        public NumberRangeAttribute(double min, double max)
        {
            // There is no check that min is below max.
            Min = min;
            Max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncrementAttribute : Attribute
    {
        /// <summary>
        /// The step size, stored as given.
        /// </summary>
        public readonly double Increment;

        public IncrementAttribute(double increment)
        {
            Increment = increment;
        }

    }

    /// <summary>
    /// The order in which Categories and Members should be sorted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class SortAttribute : Attribute
    {
        public readonly int SortPriority;
        public SortAttribute(int priority)
        {
            // Stored as given, with no range check.
            SortPriority = priority;
        }
    }
	
    /// <summary>
    /// A user-defined display name for a Category or Member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class DisplayNameAttribute : Attribute
    {
        public readonly string Name;
        public DisplayNameAttribute(string name)
        {
            // Stored as given; a null name is accepted.
            Name = name;
        }
    }
}
