// Stand-in for UnityEngine.Input, fed by the start or a test through SetKey / SetMouseButton / SetMousePosition.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> fed = new HashSet<KeyCode>();
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
		static Vector3 fedMouse, mouse, mouseDelta;
		static string typed = "";

		public static void SetKey(KeyCode key, bool isHeld) { if (isHeld) fed.Add(key); else fed.Remove(key); }
		public static void SetMouseButton(int button, bool isHeld) { SetKey(KeyCode.Mouse0 + button, isHeld); }
		public static void SetMousePosition(Vector3 pos) { fedMouse = pos; }

		internal static void Clear()
		{
			fed.Clear(); held.Clear(); last.Clear();
			fedMouse = mouse = mouseDelta = Vector3.zero;
			typed = "";
		}

		// Applies what was fed since the last frame: the edges of this frame.
		internal static void BeginFrame()
		{
			last = held;
			held = new HashSet<KeyCode>(fed);
			mouseDelta = fedMouse - mouse;
			mouse = fedMouse;
			bool shift = held.Contains(KeyCode.LeftShift) || held.Contains(KeyCode.RightShift);
			typed = "";
			foreach (KeyCode k in held)
			{
				if (last.Contains(k)) continue;
				// Only letters, digits, space, Backspace and Return or Enter reach inputString
				// here, in the set's enumeration order rather than press order; Unity also gives
				// punctuation and other typed characters.
				if (k >= KeyCode.A && k <= KeyCode.Z) typed += shift ? char.ToUpper((char)k) : (char)k;
				else if ((k >= KeyCode.Alpha0 && k <= KeyCode.Alpha9) || k == KeyCode.Space) typed += (char)k;
				else if (k == KeyCode.Backspace) typed += "\b";
				else if (k == KeyCode.Return || k == KeyCode.KeypadEnter) typed += "\n";
			}
		}

		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return held.Contains(k) && !last.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return !held.Contains(k) && last.Contains(k); }
		public static bool GetKey(string name) { return GetKey(Key(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(Key(name)); }
		public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonUp(int b) { return GetKeyUp(KeyCode.Mouse0 + b); }

		// Unity's key names: "a", "1", "space", "left shift", "up", "[1]" ...
		static KeyCode Key(string name)
		{
			string n = name.ToLowerInvariant();
			if (n == "up" || n == "down" || n == "left" || n == "right") n += "arrow";
			else if (n.Length == 1 && char.IsDigit(n[0])) n = "alpha" + n;
			else if (n.StartsWith("[") && n.EndsWith("]")) n = "keypad" + n.Trim('[', ']');
			else if (n.EndsWith(" ctrl")) n = n.Replace(" ctrl", "control");
			n = n.Replace(" ", "");
			KeyCode k;
			if (!Enum.TryParse(n, true, out k)) throw new ArgumentException("Input Key named: " + name + " is unknown");
			return k;
		}

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { foreach (KeyCode k in held) if (!last.Contains(k)) return true; return false; } }
		public static string inputString { get { return typed; } }
		// The held left button is one finger on the screen, at the pointer, still counted on the frame it lifts.
		public static int touchCount { get { return GetMouseButton(0) || GetMouseButtonUp(0) ? 1 : 0; } }
		/// <summary>
		/// The index is ignored and the one pointer touch comes back even when touchCount is 0;
		/// Unity throws for an index that is out of range.
		/// </summary>
		public static Touch GetTouch(int i)
		{
			Touch t = new Touch();
			t.position = mouse;
			t.phase = GetMouseButtonDown(0) ? TouchPhase.Began : GetMouseButtonUp(0) ? TouchPhase.Ended : mouseDelta == Vector3.zero ? TouchPhase.Stationary : TouchPhase.Moved;
			return t;
		}

		public static float GetAxisRaw(string name)
		{
			switch (name)
			{
				case "Mouse X": return mouseDelta.x * 0.1f;
				case "Mouse Y": return mouseDelta.y * 0.1f;
				case "Horizontal": return Dir(KeyCode.RightArrow, KeyCode.D) - Dir(KeyCode.LeftArrow, KeyCode.A);
				case "Vertical": return Dir(KeyCode.UpArrow, KeyCode.W) - Dir(KeyCode.DownArrow, KeyCode.S);
				default: return 0f;  // "Mouse ScrollWheel": no wheel is fed
			}
		}
		/// <summary>
		/// Same as the raw value here, with no smoothing; Unity eases keyboard axes toward their
		/// target over several frames.
		/// </summary>
		public static float GetAxis(string name) { return GetAxisRaw(name); }
		static float Dir(KeyCode a, KeyCode b) { return held.Contains(a) || held.Contains(b) ? 1f : 0f; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	/// <summary>
	/// Carries only position and phase, with none of Unity's other touch fields such as fingerId or
	/// deltaPosition.
	/// </summary>
	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Percent = 37, Ampersand = 38, Quote = 39,
		LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
		LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		LeftCurlyBracket = 123, Pipe = 124, RightCurlyBracket = 125, Tilde = 126, Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
		Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310, LeftWindows = 311, RightWindows = 312,
		AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
		JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
		JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17,
		JoystickButton18, JoystickButton19
	}
}
