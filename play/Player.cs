// Boots the game on the stand-in engine and carries out the start's commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Player
{
	public const string FirstScene = "FirstLoadedScene";

	public static void Boot(string dataPath, string resourcesPath)
	{
		// Each path falls back from the argument to its environment variable, then to a fixed
		// default. A null argument, such as when Program saw no --data, reads GAME_DATA.
		dataPath = dataPath ?? Environment.GetEnvironmentVariable("GAME_DATA") ?? "data";
		resourcesPath = resourcesPath ?? Environment.GetEnvironmentVariable("GAME_RESOURCES") ?? "Resources";
		// The steps run in this order: reset the engine with both paths, register the scene
		// builders, then ask for FirstScene.
		Engine.Reset(dataPath, resourcesPath);
		SceneBuilders.Register();
		Application.LoadLevel(FirstScene);
		// The first scene loads, routes from its Start, and the scene it routes to starts.
		for (int i = 0; i < 3; i++) Engine.Step();
	}

	public static void Command(string line)
	{
		// Everything from '#' onward is dropped, so "wait 2 # settle" becomes "wait 2", and a line
		// holding only a comment does nothing.
		int hash = line.IndexOf('#');
		if (hash >= 0) line = line.Substring(0, hash);
		// Empty entries are removed, so repeated spaces or tabs give no blank arguments. A command
		// missing its argument throws on a[1], and Program prints that as an error.
		string[] a = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		switch (a[0])
		{
			case "wait": Engine.Run(Num(a[1])); break;
			case "load": Application.LoadLevel(a[1]); Engine.Step(); break;
			case "click": Click(a); break;
			// The key is down for one step and up for the next, so the game sees a press and a
			// release on separate frames.
			case "key": Input.SetKey(Key(a[1]), true); Engine.Step(); Input.SetKey(Key(a[1]), false); Engine.Step(); break;
			case "hold": Input.SetKey(Key(a[1]), true); Engine.Step(); break;
			case "release": Input.SetKey(Key(a[1]), false); Engine.Step(); break;
			case "mouse": Input.SetMousePosition(new Vector3(Num(a[1]), Num(a[2]), 0f)); Engine.Step(); break;
			// The button number is parsed as a float and truncated, so "1.7" is button 1.
			case "mousedown": Input.SetMouseButton((int)Num(a[1]), true); Engine.Step(); break;
			case "mouseup": Input.SetMouseButton((int)Num(a[1]), false); Engine.Step(); break;
			case "attach": InControl.InputManager.AttachDevice(new InControl.InputDevice(a[1], a[1])); Engine.Step(); break;
			case "background": Engine.SendApplicationPause(true); Engine.Step(); break;
			case "foreground": Engine.SendApplicationPause(false); Engine.Step(); break;
			case "show": foreach (string s in Show()) Console.WriteLine(s); break;
			// The named public, parameterless method is invoked on SROptions.Current by
			// reflection. An unknown name makes GetMethod return null, and the call then throws.
			case "options": typeof(SROptions).GetMethod(a[1]).Invoke(SROptions.Current, null); break;
			default: Console.WriteLine("unknown command: " + a[0]); break;
		}
	}

	/// <summary>
	/// "click NAME" taps the object's tk2dUIItem. "click NAME METHOD" sends METHOD with no
	/// argument, and "click NAME METHOD ARG" sends it with ARG parsed by Arg. Tokens after the
	/// fourth are ignored, and every form that reaches the end steps the engine once.
	/// </summary>
	static void Click(string[] a)
	{
		GameObject obj = Find(a[1]);
		if (obj == null) { Console.WriteLine("no object: " + a[1]); return; }
		if (a.Length == 2)
		{
			tk2dUIItem item = obj.GetComponent<tk2dUIItem>();
			if (item == null) { Console.WriteLine("no tk2dUIItem on " + a[1]); return; }
			// A tap: a disabled item or collider takes none.
			BoxCollider collider = obj.GetComponent<BoxCollider>();
			if (!item.enabled || (collider != null && !collider.enabled)) { Console.WriteLine("the tap on " + a[1] + " lands on nothing: it is disabled"); return; }
			item.SimulateClick();
		}
		else if (a.Length == 3) obj.SendMessage(a[2]);
		else obj.SendMessage(a[2], Arg(a[3]));
		Engine.Step();
	}

	/// <summary>
	/// Each kind is tried in turn: int, then float, then bool, else the string itself. "3" gives
	/// int 3, "3.5" gives 3.5f, "1e3" gives 1000f because Float allows exponents, and "true" gives
	/// true.
	/// </summary>
	static object Arg(string s)
	{
		int i;
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		float f;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		if (s == "true" || s == "false") return s == "true";
		return s;
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Matching ignores case, so "space" parses as KeyCode.Space.
	/// </summary>
	static KeyCode Key(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

	/// <summary>An object by path from a root, else the first active one of that name.</summary>
	public static GameObject Find(string nameOrPath)
	{
		// An exact path is tried first. After that each root is searched depth-first, parent
		// before children, and the first active object with that name wins.
		GameObject obj = Engine.FindPath(nameOrPath);
		if (obj != null) return obj;
		foreach (GameObject root in Engine.Roots())
		{
			GameObject found = FindIn(root.transform, nameOrPath);
			if (found != null) return found;
		}
		return null;
	}

	static GameObject FindIn(Transform t, string name)
	{
		// Under an inactive object every descendant is inactive in the hierarchy too, so no match
		// ever comes from beneath it.
		if (t.gameObject.activeInHierarchy && t.name == name) return t.gameObject;
		for (int i = 0; i < t.childCount; i++)
		{
			GameObject found = FindIn(t.GetChild(i), name);
			if (found != null) return found;
		}
		return null;
	}

	/// <summary>The screen in words: the scene, then every active text in hierarchy order.</summary>
	public static List<string> Show()
	{
		List<string> lines = new List<string> { "scene: " + Application.loadedLevelName };
		foreach (GameObject root in Engine.Roots()) ShowIn(root.transform, lines);
		// Grid lines come last and add nothing when the scene has no GridcelsManager.
		GridText.Add(lines);
		return lines;
	}

	static void ShowIn(Transform t, List<string> lines)
	{
		// A whole inactive subtree is skipped, so hidden plaques show nothing.
		if (!t.gameObject.activeInHierarchy) return;
		// GetComponents: a blank object's GetComponent would add one.
		foreach (tk2dTextMesh mesh in t.GetComponents<tk2dTextMesh>())
			if (!string.IsNullOrEmpty(mesh.text)) lines.Add(t.name + ": " + mesh.text.Replace("\n", " | "));
		// Text inputs are listed in brackets even when empty, while text meshes with no text are
		// left out.
		foreach (tk2dUITextInput input in t.GetComponents<tk2dUITextInput>())
			lines.Add(t.name + ": [" + input.Text + "]");
		// Children are walked in index order, so lines follow hierarchy order.
		for (int i = 0; i < t.childCount; i++) ShowIn(t.GetChild(i), lines);
	}
}
