// Stand-in for InControl.PlayerActionSet: owns the actions, listens for a new key binding, resets, saves and loads bindings as a string.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace InControl
{
	public abstract class PlayerActionSet
	{
		public BindingListenOptions ListenOptions = new BindingListenOptions();
		readonly List<PlayerAction> actions = new List<PlayerAction>();
		readonly List<PlayerTwoAxisAction> twoAxisActions = new List<PlayerTwoAxisAction>();
		internal PlayerAction listeningAction;

		protected PlayerActionSet()
		{
			InputManager.actionSets.Add(this);
		}

		public ReadOnlyCollection<PlayerAction> Actions
		{
			get { return actions.AsReadOnly(); }
		}

		protected PlayerAction CreatePlayerAction(string name)
		{
			PlayerAction action = new PlayerAction(name, this);
			actions.Add(action);
			return action;
		}

		protected PlayerTwoAxisAction CreateTwoAxisPlayerAction(PlayerAction negativeX, PlayerAction positiveX, PlayerAction negativeY, PlayerAction positiveY)
		{
			PlayerTwoAxisAction action = new PlayerTwoAxisAction(negativeX, positiveX, negativeY, positiveY);
			twoAxisActions.Add(action);
			return action;
		}

		public bool HasBinding(BindingSource binding)
		{
			foreach (PlayerAction action in actions)
			{
				if (action.Bindings.Contains(binding)) return true;
			}
			return false;
		}

		public void Reset()
		{
			listeningAction = null;
			foreach (PlayerAction action in actions)
			{
				action.ResetBindings();
			}
		}

		// One line: "Action name=Key,Key|Other action=Key".
		public string Save()
		{
			// Writes readable text made of key names, whereas InControl's PlayerActionSet saves a
			// base64 string of binary data, and its Load expects that form.
			List<string> parts = new List<string>();
			foreach (PlayerAction action in actions)
			{
				List<string> keys = new List<string>();
				foreach (BindingSource binding in action.Bindings)
				{
					keys.Add(((KeyBindingSource)binding).Key.ToString());
				}
				parts.Add(action.Name + "=" + string.Join(",", keys));
			}
			return string.Join("|", parts);
		}

		public void Load(string data)
		{
			if (string.IsNullOrEmpty(data)) return;
			foreach (string part in data.Split('|'))
			{
				int eq = part.IndexOf('=');
				PlayerAction action = eq < 0 ? null : actions.Find(a => a.Name == part.Substring(0, eq));
				if (action == null) continue;
				action.ClearBindings();
				foreach (string name in part.Substring(eq + 1).Split(','))
				{
					Key key;
					if (Enum.TryParse(name, out key) && key != Key.None) action.AddBinding(new KeyBindingSource(key));
				}
			}
		}

		internal void Update()
		{
			// Listens for keyboard keys only, taking the first key in the order of the Codes table
			// that went down this frame; InControl can also listen for controller, mouse and other
			// sources.
			if (listeningAction != null)
			{
				foreach (KeyValuePair<Key, KeyCode> pair in KeyBindingSource.Codes)
				{
					if (Input.GetKeyDown(pair.Value))
					{
						BindingFound(listeningAction, new KeyBindingSource(pair.Key));
						break;
					}
				}
			}
			foreach (PlayerAction action in actions)
			{
				action.Update();
			}
			foreach (PlayerTwoAxisAction action in twoAxisActions)
			{
				action.Update();
			}
		}

		void BindingFound(PlayerAction action, BindingSource binding)
		{
			Func<PlayerAction, BindingSource, bool> found = ListenOptions.OnBindingFound;
			if (found != null && !found(action, binding)) return;
			action.StopListeningForBinding();
			if (!ListenOptions.AllowDuplicateBindingsPerSet && HasBinding(binding))
			{
				if (!ListenOptions.UnsetDuplicateBindingsOnSet) return;
				foreach (PlayerAction other in actions)
				{
					other.RemoveBinding(binding);
				}
			}
			if (action.AddBinding(binding) && ListenOptions.OnBindingAdded != null) ListenOptions.OnBindingAdded(action, binding);
		}
	}
}
