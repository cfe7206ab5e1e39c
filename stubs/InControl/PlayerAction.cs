// Stand-in for InControl.PlayerAction and PlayerTwoAxisAction (digital state from keyboard bindings, updated once a frame).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace InControl
{
	public class PlayerAction
	{
		public readonly string Name;
		public readonly PlayerActionSet Owner;
		readonly List<BindingSource> bindings = new List<BindingSource>();
		internal readonly List<BindingSource> defaultBindings = new List<BindingSource>();

		public PlayerAction(string name, PlayerActionSet owner)
		{
			Name = name;
			Owner = owner;
		}

		public bool IsPressed { get; private set; }
		public bool WasPressed { get; private set; }
		public bool WasReleased { get; private set; }
		public bool HasChanged { get; private set; }
		/// <summary>
		/// Only 0 or 1 here, because only key bindings are read; InControl's PlayerAction also
		/// gives values in between from analog sources such as sticks and triggers.
		/// </summary>
		public float Value { get { return IsPressed ? 1f : 0f; } }

		public ReadOnlyCollection<BindingSource> Bindings
		{
			get { return bindings.AsReadOnly(); }
		}

		public void AddDefaultBinding(Key key)
		{
			BindingSource binding = new KeyBindingSource(key);
			if (defaultBindings.Contains(binding)) return;
			defaultBindings.Add(binding);
			AddBinding(binding);
		}

		public bool AddBinding(BindingSource binding)
		{
			if (binding == null || bindings.Contains(binding)) return false;
			bindings.Add(binding);
			return true;
		}

		public void RemoveBinding(BindingSource binding)
		{
			bindings.Remove(binding);
		}

		public void ReplaceBinding(BindingSource oldBinding, BindingSource newBinding)
		{
			int i = bindings.IndexOf(oldBinding);
			if (i >= 0) bindings[i] = newBinding;
		}

		public void ClearBindings()
		{
			bindings.Clear();
		}

		internal void ResetBindings()
		{
			bindings.Clear();
			bindings.AddRange(defaultBindings);
		}

		public void ListenForBinding()
		{
			Owner.listeningAction = this;
		}

		public void StopListeningForBinding()
		{
			if (IsListeningForBinding) Owner.listeningAction = null;
		}

		public bool IsListeningForBinding
		{
			get { return Owner.listeningAction == this; }
		}

		internal void Update()
		{
			bool pressed = false;
			foreach (BindingSource binding in bindings)
			{
				pressed |= binding.IsPressed();
			}
			HasChanged = pressed != IsPressed;
			WasPressed = pressed && !IsPressed;
			WasReleased = !pressed && IsPressed;
			IsPressed = pressed;
		}
	}

	public class PlayerTwoAxisAction
	{
		readonly PlayerAction negativeX, positiveX, negativeY, positiveY;

		internal PlayerTwoAxisAction(PlayerAction negativeX, PlayerAction positiveX, PlayerAction negativeY, PlayerAction positiveY)
		{
			this.negativeX = negativeX;
			this.positiveX = positiveX;
			this.negativeY = negativeY;
			this.positiveY = positiveY;
		}

		public Vector2 Value { get; private set; }
		public bool HasChanged { get; private set; }

		// Runs after the four actions it reads; +y is up.
		internal void Update()
		{
			Vector2 last = Value;
			Value = new Vector2(positiveX.Value - negativeX.Value, positiveY.Value - negativeY.Value);
			HasChanged = Value.x != last.x || Value.y != last.y;
		}
	}
}
