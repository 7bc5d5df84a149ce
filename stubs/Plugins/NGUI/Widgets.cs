// Stand-in for NGUI's widget classes (UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel,
// UIPanel, UIAtlas, UIFont) and NGUI's EventDelegate. Own code written from the callers in src/:
// the widgets hold their state (text, colours, sizes, depth, alpha) so the scripts can read it back;
// nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A call to run on a UI event: either a method of a live component, named, or a delegate.</summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	public bool oneShot;
	Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

	public bool isValid
	{
		get
		{
			if (mCallback != null) return true;
			return target != null && !string.IsNullOrEmpty(methodName);
		}
	}

	public void Set(Callback call)
	{
		mCallback = call;
		target = call != null ? call.Target as MonoBehaviour : null;
		methodName = call != null ? call.Method.Name : null;
	}

	public void Set(MonoBehaviour target, string methodName)
	{
		mCallback = null;
		this.target = target;
		this.methodName = methodName;
	}

	public bool Execute()
	{
		if (mCallback != null)
		{
			// A method of a destroyed component is not called.
			if (mCallback.Target is UnityEngine.Object && (mCallback.Target as UnityEngine.Object) == null) return false;
			mCallback();
			return true;
		}
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		MethodInfo mi = FindMethod(target.GetType(), methodName);
		if (mi == null) return false;
		ParameterInfo[] ps = mi.GetParameters();
		mi.Invoke(target, ps.Length == 0 ? null : new object[ps.Length]);
		return true;
	}

	static MethodInfo FindMethod(Type t, string name)
	{
		for (; t != null; t = t.BaseType)
		{
			MethodInfo mi = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (mi != null) return mi;
		}
		return null;
	}

	public bool Equals(Callback call)
	{
		if (call == null) return false;
		if (mCallback != null) return mCallback.Equals(call);
		return target == call.Target as MonoBehaviour && methodName == call.Method.Name;
	}

	public override string ToString()
	{
		return (target != null ? target.GetType().Name : "null") + "." + methodName;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		// A copy is walked, because a handler may change the list.
		EventDelegate[] copy = list.ToArray();
		for (int i = 0; i < copy.Length; ++i)
		{
			EventDelegate del = copy[i];
			if (del == null) continue;
			del.Execute();
			if (del.oneShot) list.Remove(del);
		}
	}

	public static bool IsValid(List<EventDelegate> list)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i) if (list[i] != null && list[i].isValid) return true;
		return false;
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		list.Clear();
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null && list[i].Equals(callback)) return list[i];
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev != null && ev.oneShot); }

	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null) return;
		if (list.Contains(ev)) return;
		ev.oneShot = oneShot;
		list.Add(ev);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
		}
		return false;
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		return list != null && list.Remove(ev);
	}
}

/// <summary>Base of everything with an alpha: widgets and panels.</summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

/// <summary>A rectangle of the UI with a colour, a size and a draw depth.</summary>
public class UIWidget : UIRect
{
	public Color mColor = Color.white;
	public int mWidth = 100;
	public int mHeight = 100;
	public int mDepth = 0;
	public Material mMat;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public virtual int width
	{
		get { return mWidth; }
		set { mWidth = Math.Max(2, value); }
	}

	public virtual int height
	{
		get { return mHeight; }
		set { mHeight = Math.Max(2, value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector2 localSize { get { return new Vector2(width, height); } }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	public virtual Material material
	{
		get { return mMat; }
		set { mMat = value; }
	}

	public virtual Texture mainTexture
	{
		get { return mMat != null ? mMat.mainTexture : null; }
		set { }
	}

	/// <summary>Without real art there is no native size to snap to, so the size stays.</summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), (float)Math.Round(p.z));
	}
}

public class UIBasicSprite : UIWidget
{
	public float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	public UIAtlas mAtlas;
	public string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}

public class UITexture : UIBasicSprite
{
	public Texture mTexture;

	public override Texture mainTexture
	{
		get
		{
			if (mTexture != null) return mTexture;
			return mMat != null ? mMat.mainTexture : null;
		}
		set { mTexture = value; }
	}
}

/// <summary>A texture atlas (on a prefab); only its name is read.</summary>
public class UIAtlas : MonoBehaviour { }

/// <summary>A bitmap font (on a prefab); only held as a reference.</summary>
public class UIFont : MonoBehaviour
{
	public int defaultSize = 16;
}

/// <summary>A text widget. Its printed size is estimated from the text (no font is rendered).</summary>
public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }

	public string mText = "";
	public UIFont mFont;
	public int fontSize = 16;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public bool applyGradient = false;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public int maxLineCount = 0;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public UIFont font
	{
		get { return mFont; }
		set { mFont = value; }
	}

	/// <summary>Width of a character is taken as half the font size, a line is one font size high.</summary>
	public Vector2 printedSize
	{
		get
		{
			string[] lines = NGUIText.StripSymbols(mText).Split('\n');
			int n = lines.Length;
			if (maxLineCount > 0 && n > maxLineCount) n = maxLineCount;
			int longest = 0;
			for (int i = 0; i < n; ++i) if (lines[i].Length > longest) longest = lines[i].Length;
			return new Vector2((float)Math.Ceiling(longest * fontSize * 0.5f), n * fontSize);
		}
	}

	/// <summary>Makes the widget exactly as large as its printed text.</summary>
	public void AssumeNaturalSize()
	{
		Vector2 s = printedSize;
		width = (int)s.x;
		height = (int)s.y;
	}

	public override void MakePixelPerfect()
	{
		AssumeNaturalSize();
		base.MakePixelPerfect();
	}
}

/// <summary>A group of widgets with its own alpha, depth and clip area.</summary>
public class UIPanel : UIRect
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

	public float mAlpha = 1f;
	public int mDepth = 0;
	public int sortingOrder = 0;
	public Clipping clipping = Clipping.None;
	public Vector2 mClipOffset;
	/// <summary>Size of the clip area; zero means the whole screen.</summary>
	public Vector2 clipSize;
	public Texture2D clipTexture;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	public Vector2 GetViewSize()
	{
		if (clipping != Clipping.None && clipSize.x > 0 && clipSize.y > 0) return clipSize;
		return new Vector2(Screen.width, Screen.height);
	}
}
