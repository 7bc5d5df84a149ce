// Stand-in for NGUI's UIScrollView, SpringPanel and UIGrid. Own code written from the callers in
// src/: a scroll view moves its transform against its panel's clip offset, a spring panel eases the
// scroll view to a target over frame time, a grid lays its children out in cells.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public OnDragNotification onMomentumMove;
	public OnDragNotification onStoppedMoving;

	UIPanel mPanel;
	bool mHasOrigin;
	Vector3 mOriginPos;
	Vector2 mOriginOffset;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			if (mPanel == null) mPanel = gameObject.AddComponent<UIPanel>();
			return mPanel;
		}
	}

	protected virtual void Awake() { Remember(); }

	void Remember()
	{
		if (mHasOrigin) return;
		mHasOrigin = true;
		mOriginPos = transform.localPosition;
		mOriginOffset = panel.clipOffset;
	}

	/// <summary>Moves the content by a local offset, the clip area following the other way.</summary>
	public void MoveRelative(Vector3 relative)
	{
		Remember();
		transform.localPosition = transform.localPosition + relative;
		Vector2 co = panel.clipOffset;
		panel.clipOffset = new Vector2(co.x - relative.x, co.y - relative.y);
	}

	/// <summary>Back to the top-left: the starting position, with any spring stopped.</summary>
	public void ResetPosition()
	{
		Remember();
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
		transform.localPosition = mOriginPos;
		panel.clipOffset = mOriginOffset;
	}
}

/// <summary>Eases a scroll view's position towards a target, then disables itself.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIScrollView mDrag;

	protected virtual void Update()
	{
		float delta = Time.deltaTime;
		Vector3 before = transform.localPosition;
		float k = 1f - (float)Math.Exp(-strength * delta);
		Vector3 after = before + (target - before) * k;
		bool done = (target - after).sqrMagnitude < 0.01f;
		if (done) after = target;

		if (mDrag == null) mDrag = GetComponent<UIScrollView>();
		if (mDrag != null) mDrag.MoveRelative(after - before);
		else transform.localPosition = after;

		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}

/// <summary>Lays out its children in cells, row by row (or column by column).</summary>
public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical }

	public delegate void OnReposition();

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public OnReposition onReposition;

	protected virtual void Start() { Reposition(); }

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return list;
	}

	public void Reposition()
	{
		List<Transform> list = GetChildList();
		int x = 0, y = 0;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
		if (onReposition != null) onReposition();
	}
}
