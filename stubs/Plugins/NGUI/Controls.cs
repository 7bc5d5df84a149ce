// Stand-in for NGUI's controls (UIWidgetContainer, UIButtonColor, UIButton, UIButtonMessage,
// UIToggle, UIProgressBar, UISlider, UIInput, UITextList, UIDragDropItem, UICamera) and NGUIText.
// Own code written from the callers in src/. The controls hold their state and run their
// EventDelegate lists; a click is the public OnClick() (what NGUI's UICamera would send).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>Base of the controls that hold widgets.</summary>
public class UIWidgetContainer : MonoBehaviour { }

/// <summary>Base of UIButton: the object whose look follows the button's state.</summary>
public class UIButtonColor : UIWidgetContainer
{
	public GameObject tweenTarget;
	public Color disabledColor = Color.grey;
}

public class UIButton : UIButtonColor
{
	/// <summary>The button whose onClick is running.</summary>
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string mNormalSprite;
	public string mPressedSprite;
	public string hoverSprite;
	public string disabledSprite;
	public bool mIsEnabled = true;

	UISprite targetSprite
	{
		get
		{
			GameObject go = tweenTarget != null ? tweenTarget : gameObject;
			return go.GetComponent<UISprite>();
		}
	}

	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sp = targetSprite;
			if (sp != null && mIsEnabled) sp.spriteName = value;
		}
	}

	public string pressedSprite
	{
		get { return mPressedSprite; }
		set { mPressedSprite = value; }
	}

	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set
		{
			mIsEnabled = value;
			UISprite sp = targetSprite;
			if (sp == null) return;
			if (!value && !string.IsNullOrEmpty(disabledSprite)) sp.spriteName = disabledSprite;
			else if (!string.IsNullOrEmpty(mNormalSprite)) sp.spriteName = mNormalSprite;
		}
	}

	/// <summary>A click: runs onClick while the button is enabled.</summary>
	public void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

/// <summary>Sends a named message to a target object when clicked.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	public void OnClick()
	{
		if (trigger != Trigger.OnClick || string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>A checkbox or tab. Toggles that share a non-zero group are exclusive.</summary>
public class UIToggle : UIWidgetContainer
{
	static List<UIToggle> list = new List<UIToggle>();

	/// <summary>The toggle whose onChange is running.</summary>
	public static UIToggle current;

	public int group = 0;
	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public bool mIsActive = false;
	bool mStarted = false;

	/// <summary>Before Start a value only sets startsActive, as the starting state is applied then.</summary>
	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else Set(value, true);
		}
	}

	protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	protected virtual void OnDisable() { list.Remove(this); }

	protected virtual void Start()
	{
		if (mStarted) return;
		mStarted = true;
		mIsActive = !startsActive;
		Set(startsActive, true);
	}

	public void OnClick()
	{
		if (!enabled) return;
		if (!mStarted) Start();
		if (group != 0 && mIsActive && !optionCanBeNone) return;
		value = !value;
	}

	public void Set(bool state, bool notify)
	{
		if (!mStarted)
		{
			startsActive = state;
			return;
		}
		if (mIsActive == state) return;

		if (state && group != 0)
		{
			UIToggle[] all = list.ToArray();
			for (int i = 0; i < all.Length; ++i)
			{
				UIToggle t = all[i];
				if (t != this && t != null && t.group == group && t.mIsActive) t.Set(false, notify);
			}
		}

		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;

		if (notify)
		{
			UIToggle before = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = before; }
		}
	}
}

/// <summary>A bar filled from 0 to 1.</summary>
public class UIProgressBar : UIWidgetContainer
{
	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			UIBasicSprite fill = foregroundWidget as UIBasicSprite;
			if (fill != null) fill.fillAmount = v;
			UIProgressBar before = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = before; }
		}
	}
}

public class UISlider : UIProgressBar { }

/// <summary>A text field. Its text shows in its label; onSubmit runs on Submit().</summary>
public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public static UIInput selection;

	public UILabel label;
	public string defaultText = "";
	public int characterLimit = 0;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public string mValue = "";

	protected virtual void Awake() { FindLabel(); }

	UILabel FindLabel()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
		return label;
	}

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			bool changed = v != mValue;
			mValue = v;
			if (FindLabel() != null) label.text = string.IsNullOrEmpty(v) ? (defaultText ?? "") : v;
			if (changed)
			{
				UIInput before = current;
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = before; }
			}
		}
	}

	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (value) selection = this;
			else if (selection == this) selection = null;
		}
	}

	/// <summary>Old name of isSelected.</summary>
	public bool selected
	{
		get { return isSelected; }
		set { isSelected = value; }
	}

	/// <summary>The Enter key: runs onSubmit.</summary>
	public void Submit()
	{
		UIInput before = current;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = before; }
	}
}

/// <summary>A chat-style list of lines shown in one label.</summary>
public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int paragraphHistory = 100;
	List<string> mParagraphs = new List<string>();

	public void Add(string text)
	{
		mParagraphs.Add(text ?? "");
		while (paragraphHistory > 0 && mParagraphs.Count > paragraphHistory) mParagraphs.RemoveAt(0);
		UpdateLabel();
	}

	public void Clear()
	{
		mParagraphs.Clear();
		UpdateLabel();
	}

	void UpdateLabel()
	{
		if (textLabel == null) textLabel = GetComponentInChildren<UILabel>();
		if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs.ToArray());
	}
}

/// <summary>An item that can be dragged and dropped: pressed by the first touch (the event camera's ray hits
/// its collider), it follows the finger while enabled; a release with no surface puts it back.</summary>
public class UIDragDropItem : MonoBehaviour
{
	protected Transform mParent;
	bool mPressed;

	protected virtual void Start() { mParent = transform.parent; }

	protected virtual void Update()
	{
		if (Input.touchCount == 0) return;
		Touch t = Input.GetTouch(0);
		Camera cam = UICamera.currentCamera;
		RaycastHit hit;
		if (t.phase == TouchPhase.Began) mPressed = Physics.Raycast(cam.ScreenPointToRay(t.position), out hit) && hit.collider.gameObject == gameObject;
		else if (mPressed && t.phase == TouchPhase.Moved) transform.position += cam.ScreenToWorldPoint(t.position) - cam.ScreenToWorldPoint(t.position - t.deltaPosition);
		else if (t.phase == TouchPhase.Ended) mPressed = false;
	}

	protected virtual void OnDragDropRelease(GameObject surface)
	{
		if (surface == null && mParent != null) transform.parent = mParent;
	}
}

/// <summary>The event camera; only the camera of the current event is read.</summary>
public class UICamera : MonoBehaviour
{
	static Camera mCurrentCamera;

	public static Camera currentCamera
	{
		get { return mCurrentCamera != null ? mCurrentCamera : Camera.main; }
		set { mCurrentCamera = value; }
	}
}

/// <summary>NGUI's text helper; only the markup stripping is used.</summary>
public static class NGUIText
{
	static readonly string[] Tags = { "[-]", "[b]", "[/b]", "[i]", "[/i]", "[u]", "[/u]", "[s]", "[/s]",
		"[c]", "[/c]", "[sub]", "[/sub]", "[sup]", "[/sup]", "[/url]" };

	/// <summary>Removes colour codes ([rrggbb], [rrggbbaa], [-]) and style tags ([b], [url=..] ...).</summary>
	public static string StripSymbols(string text)
	{
		if (string.IsNullOrEmpty(text)) return text;
		StringBuilder sb = new StringBuilder(text.Length);
		int i = 0;
		while (i < text.Length)
		{
			int len = text[i] == '[' ? SymbolLength(text, i) : 0;
			if (len > 0) { i += len; continue; }
			sb.Append(text[i]);
			++i;
		}
		return sb.ToString();
	}

	static int SymbolLength(string text, int i)
	{
		for (int t = 0; t < Tags.Length; ++t)
			if (string.Compare(text, i, Tags[t], 0, Tags[t].Length, StringComparison.OrdinalIgnoreCase) == 0) return Tags[t].Length;
		if (string.Compare(text, i, "[url=", 0, 5, StringComparison.OrdinalIgnoreCase) == 0)
		{
			int close = text.IndexOf(']', i);
			if (close > 0) return close - i + 1;
		}
		if (IsHexTag(text, i, 6)) return 8;
		if (IsHexTag(text, i, 8)) return 10;
		return 0;
	}

	static bool IsHexTag(string text, int i, int digits)
	{
		if (i + digits + 1 >= text.Length) return false;
		if (text[i + digits + 1] != ']') return false;
		for (int k = 1; k <= digits; ++k)
		{
			char c = text[i + k];
			bool hex = (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
			if (!hex) return false;
		}
		return true;
	}
}
