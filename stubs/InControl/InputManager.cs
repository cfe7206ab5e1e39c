// Stand-in for InControl.InputManager and InputDevice: devices attached by the start or a test; updates every action set once a frame.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace InControl
{
	public class InputDevice
	{
		public readonly string Name;
		public readonly string Meta;
		bool menuWasHeld;

		public InputDevice(string name, string meta)
		{
			Name = name;
			Meta = meta;
		}

		// The Menu/Start button, held or not, fed by the start or a test.
		public bool MenuIsPressed;
		public bool MenuWasPressed { get; private set; }

		internal void Update()
		{
			MenuWasPressed = MenuIsPressed && !menuWasHeld;
			menuWasHeld = MenuIsPressed;
		}
	}

	public static class InputManager
	{
		internal static readonly List<PlayerActionSet> actionSets = new List<PlayerActionSet>();
		static readonly List<InputDevice> devices = new List<InputDevice>();
		static readonly InputDevice noDevice = new InputDevice("None", "No device");
		static InputDevice activeDevice;

		public static event Action<InputDevice> OnDeviceAttached;
		public static event Action<InputDevice> OnDeviceDetached;

		static InputManager()
		{
			Engine.EarlyUpdate += Update;
			Engine.OnReset += () =>
			{
				actionSets.Clear();
				devices.Clear();
				activeDevice = null;
				OnDeviceAttached = null;
				OnDeviceDetached = null;
			};
		}

		public static ReadOnlyCollection<InputDevice> Devices
		{
			get { return devices.AsReadOnly(); }
		}

		public static InputDevice ActiveDevice
		{
			get { return activeDevice ?? noDevice; }
		}

		public static void AttachDevice(InputDevice device)
		{
			devices.Add(device);
			// The newest attached device becomes active here, where InControl makes the device
			// with the latest input the active one.
			activeDevice = device;
			if (OnDeviceAttached != null) OnDeviceAttached(device);
		}

		public static void DetachDevice(InputDevice device)
		{
			devices.Remove(device);
			if (activeDevice == device) activeDevice = devices.Count > 0 ? devices[devices.Count - 1] : null;
			if (OnDeviceDetached != null) OnDeviceDetached(device);
		}

		static void Update()
		{
			foreach (InputDevice device in devices)
			{
				device.Update();
			}
			foreach (PlayerActionSet set in actionSets.ToArray())
			{
				set.Update();
			}
		}
	}
}
