// Stand-in for 2D Toolkit's UI: items (buttons) that raise their events and send their scene-wired message when clicked from code, toggles flipped by a click on their item, a text input that takes typed keys, and scrollbars, up/down buttons that keep their state.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName = "";

	public event Action OnDown, OnRelease, OnClick;
	public event Action<tk2dUIItem> OnDownUIItem, OnClickUIItem;

	public bool IsPressed { get; private set; }

	// A press and release at once: down, release and click events, then the wired click message. A disabled or hidden item takes no clicks.
	public void SimulateClick()
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		IsPressed = true;
		if (OnDown != null) OnDown();
		if (OnDownUIItem != null) OnDownUIItem(this);
		IsPressed = false;
		if (OnRelease != null) OnRelease();
		if (OnClick != null) OnClick();
		if (OnClickUIItem != null) OnClickUIItem(this);
		tk2dUIBaseItemControl.Send(sendMessageTarget, SendMessageOnClickMethodName, this);
	}
}

public class tk2dUIBaseItemControl : MonoBehaviour
{
	protected tk2dUIItem item;

	// The item that drives this control: the one on the same object, added when there is none.
	public tk2dUIItem uiItem
	{
		get
		{
			if ((object)item == null)
			{
				item = GetComponent<tk2dUIItem>();
				if (item == null) item = gameObject.AddComponent<tk2dUIItem>();
			}
			return item;
		}
		set { item = value; }
	}

	internal static void Send(GameObject target, string methodName, object arg)
	{
		if (target != null && !string.IsNullOrEmpty(methodName)) target.SendMessage(methodName, arg);
	}
}

public class tk2dUIToggleButton : tk2dUIBaseItemControl
{
	public GameObject sendMessageTarget;
	public string SendMessageOnToggleMethodName = "";
	public event Action<tk2dUIToggleButton> OnToggle;

	[SerializeField] bool isOn;

	public bool IsOn
	{
		get { return isOn; }
		set
		{
			if (isOn == value) return;
			isOn = value;
			if (OnToggle != null) OnToggle(this);
		}
	}

	// As 2D Toolkit's: a click on the item the scene gave the toggle flips it, while the toggle is enabled.
	void OnEnable() { if ((object)item != null) item.OnClick += ZalvozoSimulateClick; }
	void OnDisable() { if ((object)item != null) item.OnClick -= ZalvozoSimulateClick; }

	// The game's own addition: a click from code flips the toggle, raises OnToggle and sends the wired message.
	public void ZalvozoSimulateClick()
	{
		IsOn = !IsOn;
		Send(sendMessageTarget, SendMessageOnToggleMethodName, this);
	}
}

public class tk2dUIToggleControl : tk2dUIToggleButton { }

public class tk2dUIScrollbar : tk2dUIBaseItemControl
{
	public GameObject sendMessageTarget;
	public string SendMessageOnScrollMethodName = "";
	public event Action<tk2dUIScrollbar> OnScroll;

	float value;

	// 0 to 1; a change raises OnScroll and sends the wired message, from code as from a drag.
	public float Value
	{
		get { return value; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == this.value) return;
			this.value = v;
			if (OnScroll != null) OnScroll(this);
			Send(sendMessageTarget, SendMessageOnScrollMethodName, this);
		}
	}
}

public class tk2dUITextInput : tk2dUIBaseItemControl
{
	public int maxCharacterLength = 30;
	public GameObject sendMessageTarget;
	public string SendMessageOnTextChangeMethodName = "";
	string text = "";

	public bool IsFocus { get; private set; }

	public string Text
	{
		get { return text; }
		set { text = value.Length > maxCharacterLength ? value.Substring(0, maxCharacterLength) : value; }
	}

	public void SetFocus(bool focus = true) { IsFocus = focus; }

	// A focused field takes the keys typed this frame (Return as a newline, Backspace removes one) and sends the wired change message.
	void Update()
	{
		if (!IsFocus || Input.inputString.Length == 0) return;
		string typed = text;
		foreach (char c in Input.inputString)
			typed = c != '\b' ? typed + c : typed.Length > 0 ? typed.Substring(0, typed.Length - 1) : typed;
		Text = typed;
		Send(sendMessageTarget, SendMessageOnTextChangeMethodName, this);
	}
}

public class tk2dUIUpDownButton : tk2dUIBaseItemControl
{
	public GameObject upStateGO;
	public GameObject downStateGO;

	// The scene gave each button its two state objects; blank ones stand in, shown up.
	void Awake()
	{
		if (upStateGO == null) upStateGO = State("upStateGO", true);
		if (downStateGO == null) downStateGO = State("downStateGO", false);
	}

	GameObject State(string name, bool shown)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = transform;
		go.SetActive(shown);
		return go;
	}

	// A finger held on the button shows its down state until it lifts (the start: click OBJ ButtonDown, then ButtonUp).
	void ButtonDown() { upStateGO.SetActive(false); downStateGO.SetActive(true); }
	void ButtonUp() { upStateGO.SetActive(true); downStateGO.SetActive(false); }
}

public class tk2dUIManager : MonoBehaviour
{
	public bool UseMultiTouch;
}

public static class tk2dUITime
{
	public static float deltaTime { get { return Time.deltaTime; } }
}
