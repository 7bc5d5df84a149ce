// Stand-in for NGUI's NGUITools helper class. Own code written from the callers in src/: children are
// made or cloned under a parent (same layer, local pose reset), destroyed, and the sound volume is kept.
using System;
using UnityEngine;

public static class NGUITools
{
	static float mSoundVolume = 1f;

	/// <summary>The volume of UI sounds; no sound is played here, so it is only kept.</summary>
	public static float soundVolume
	{
		get { return mSoundVolume; }
		set { mSoundVolume = Mathf.Clamp01(value); }
	}

	/// <summary>A new empty child under the parent.</summary>
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(parent, go);
		return go;
	}

	/// <summary>A clone of the prefab under the parent, keeping the prefab's name.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		if (prefab == null) return AddChild(parent);
		GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
		go.name = prefab.name;
		Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	/// <summary>A new child holding a widget of the given type, drawn at the given depth.</summary>
	public static T AddWidget<T>(GameObject go, int depth) where T : UIWidget
	{
		GameObject child = AddChild(go);
		child.name = typeof(T).Name;
		T widget = child.AddComponent<T>();
		widget.depth = depth;
		return widget;
	}

	/// <summary>Destroys an object; a game object is first taken out of its parent, so a following
	/// grid reposition no longer sees it.</summary>
	public static void Destroy(UnityEngine.Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		UnityEngine.Object.Destroy(obj);
	}

	/// <summary>Destroys every child of the transform.</summary>
	public static void DestroyChildren(this Transform t)
	{
		if (t == null) return;
		for (int i = t.childCount - 1; i >= 0; --i)
			Destroy(t.GetChild(i).gameObject);
	}
}
