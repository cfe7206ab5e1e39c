// Stand-in for InControl's bindings: the Key enum, BindingSource, KeyBindingSource, BindingListenOptions (keyboard only, read from UnityEngine.Input).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
	public enum Key
	{
		None,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Key0, Key1, Key2, Key3, Key4, Key5, Key6, Key7, Key8, Key9,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		LeftArrow, RightArrow, UpArrow, DownArrow,
		Space, Return, Escape, Tab, Backspace, Delete, Insert, Home, End, PageUp, PageDown,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
		Pad0, Pad1, Pad2, Pad3, Pad4, Pad5, Pad6, Pad7, Pad8, Pad9,
		PadEnter, PadPlus, PadMinus, PadMultiply, PadDivide, PadPeriod,
		Minus, Equals, LeftBracket, RightBracket, Semicolon, Quote, Comma, Period, Slash, Backslash, Backquote
	}

	public abstract class BindingSource
	{
		public abstract string Name { get; }
		public abstract string DeviceName { get; }
		internal abstract bool IsPressed();

		public static bool operator ==(BindingSource a, BindingSource b)
		{
			if (ReferenceEquals(a, b)) return true;
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
			return a.Equals(b);
		}

		public static bool operator !=(BindingSource a, BindingSource b)
		{
			return !(a == b);
		}
	}

	public class KeyBindingSource : BindingSource
	{
		// Each Key with the KeyCode it reads; a key the stand-in KeyCode lacks is left out.
		internal static readonly Dictionary<Key, KeyCode> Codes = new Dictionary<Key, KeyCode>();

		static KeyBindingSource()
		{
			foreach (Key key in Enum.GetValues(typeof(Key)))
			{
				string name = key.ToString();
				if (name.StartsWith("Pad")) name = "Keypad" + name.Substring(3);
				else if (name.Length == 4 && name.StartsWith("Key")) name = "Alpha" + name[3];
				else if (key == Key.Backquote) name = "BackQuote";
				KeyCode code;
				if (key != Key.None && Enum.TryParse(name, out code)) Codes[key] = code;
			}
		}

		public readonly Key Key;

		/// <summary>
		/// Binds a single key, where InControl's KeyBindingSource takes a combination of keys that
		/// must be held together.
		/// </summary>
		public KeyBindingSource(Key key)
		{
			Key = key;
		}

		public override string Name
		{
			get
			{
				string s = Key.ToString();
				if (s.Length == 4 && s.StartsWith("Key")) return s.Substring(3);
				string name = "";
				for (int i = 0; i < s.Length; i++)
				{
					if (i > 0 && char.IsLower(s[i - 1]) && (char.IsUpper(s[i]) || char.IsDigit(s[i]))) name += " ";
					name += s[i];
				}
				return name;
			}
		}

		public override string DeviceName
		{
			get { return "Keyboard"; }
		}

		internal override bool IsPressed()
		{
			KeyCode code;
			return Codes.TryGetValue(Key, out code) && Input.GetKey(code);
		}

		public override bool Equals(object other)
		{
			KeyBindingSource k = other as KeyBindingSource;
			return k != null && k.Key == Key;
		}

		public override int GetHashCode()
		{
			return (int)Key;
		}
	}

	public class BindingListenOptions
	{
		// Called with the binding the listening action found; false drops it.
		public Func<PlayerAction, BindingSource, bool> OnBindingFound;
		public Action<PlayerAction, BindingSource> OnBindingAdded;
		public bool AllowDuplicateBindingsPerSet = true;
		public bool UnsetDuplicateBindingsOnSet;
	}
}
