// Stand-in for the NGUI add-ons that are not part of NGUI itself: the reuse-scroll lists
// (UIReuseScrollView over the project's UIReuseScrollViewItem rows, UIReuseGrid over
// UIReuseScrollViewCell cells fed with the project's IReuseCellData) and QbRollingNumbers (a label
// that counts up or down to a number). Own code written from the callers in src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>A list of N entries shown by a few recycled rows: row i shows entry first + i.</summary>
public class UIReuseScrollView : MonoBehaviour
{
	/// <summary>Row made when no rows are found among the children; may be left empty.</summary>
	public GameObject itemPrefab;
	public int visibleCount = 8;
	public float itemHeight = 100f;

	List<UIReuseScrollViewItem> mItems = new List<UIReuseScrollViewItem>();
	int mCount = 0;
	int mFirst = 0;

	/// <summary>Collects the rows among the children (making them from itemPrefab if there are none).</summary>
	public void Init()
	{
		mItems.Clear();
		mItems.AddRange(GetComponentsInChildren<UIReuseScrollViewItem>(true));
		if (mItems.Count == 0 && itemPrefab != null)
		{
			for (int i = 0; i < visibleCount; ++i)
			{
				GameObject go = NGUITools.AddChild(gameObject, itemPrefab);
				go.transform.localPosition = new Vector3(0f, -itemHeight * i, 0f);
				UIReuseScrollViewItem item = go.GetComponent<UIReuseScrollViewItem>();
				if (item != null) mItems.Add(item);
			}
		}
		mFirst = 0;
	}

	/// <summary>Sets the number of entries.</summary>
	public void Resize(int count)
	{
		mCount = Math.Max(0, count);
		mFirst = Math.Min(mFirst, Math.Max(0, mCount - mItems.Count));
	}

	/// <summary>Gives every row its entry again; rows past the end are hidden.</summary>
	public void Refresh()
	{
		for (int i = 0; i < mItems.Count; ++i)
		{
			UIReuseScrollViewItem item = mItems[i];
			if (item == null) continue;
			int index = mFirst + i;
			bool show = index < mCount;
			item.gameObject.SetActive(show);
			if (!show) continue;
			item.OnChangeItem(index);
			item.UpdateData();
		}
	}

	/// <summary>Scrolls to a point between the top (0) and the bottom (1).</summary>
	public void SetScrollValue(float value)
	{
		int range = Math.Max(0, mCount - mItems.Count);
		mFirst = (int)Math.Round(Mathf.Clamp01(value) * range);
		Refresh();
	}
}

/// <summary>A cell of a UIReuseGrid; shows whichever data the grid hands it.</summary>
public class UIReuseScrollViewCell : MonoBehaviour
{
	public virtual void UpdateData(IReuseCellData data) { }
}

/// <summary>A list of cell data shown by cells among its children, recycled as it scrolls.</summary>
public class UIReuseGrid : MonoBehaviour
{
	/// <summary>Cell made when there are fewer cells than data and maxCellCount allows more.</summary>
	public GameObject cellPrefab;
	public int maxCellCount = 0;
	public float cellHeight = 40f;

	List<IReuseCellData> mData = new List<IReuseCellData>();
	List<UIReuseScrollViewCell> mCells = new List<UIReuseScrollViewCell>();
	int mFirst = 0;

	public void AddItem(IReuseCellData data, bool refresh)
	{
		if (data == null) return;
		data.Index = mData.Count;
		mData.Add(data);
		if (refresh) UpdateAllCellData();
	}

	void CollectCells()
	{
		mCells.Clear();
		mCells.AddRange(GetComponentsInChildren<UIReuseScrollViewCell>(true));
		int want = maxCellCount > 0 ? Math.Min(maxCellCount, mData.Count) : mData.Count;
		while (cellPrefab != null && mCells.Count < want)
		{
			GameObject go = NGUITools.AddChild(gameObject, cellPrefab);
			go.transform.localPosition = new Vector3(0f, -cellHeight * mCells.Count, 0f);
			UIReuseScrollViewCell cell = go.GetComponent<UIReuseScrollViewCell>();
			if (cell == null) break;
			mCells.Add(cell);
		}
	}

	/// <summary>Hands every cell its data again; cells past the end are hidden.</summary>
	public void UpdateAllCellData()
	{
		CollectCells();
		mFirst = Math.Max(0, Math.Min(mFirst, mData.Count - mCells.Count));
		for (int i = 0; i < mCells.Count; ++i)
		{
			int index = mFirst + i;
			bool show = index < mData.Count;
			mCells[i].gameObject.SetActive(show);
			if (show) mCells[i].UpdateData(mData[index]);
		}
	}

	/// <summary>Scrolls so that the entry at index is among the shown cells.</summary>
	public void SetPostion(int index)
	{
		if (mCells.Count == 0) CollectCells();
		int shown = Math.Max(1, mCells.Count);
		if (index < mFirst) mFirst = index;
		else if (index >= mFirst + shown) mFirst = index - shown + 1;
		mFirst = Math.Max(0, Math.Min(mFirst, mData.Count - shown));
	}
}

/// <summary>Shows a number in the label on the same object, rolling to a new value over a time.</summary>
public class QbRollingNumbers : MonoBehaviour
{
	public string format = "#,##0";

	UILabel mLabel;
	long mFrom, mTo, mShown;
	float mTime, mElapsed;
	bool mRolling;

	UILabel label
	{
		get
		{
			if (mLabel == null) mLabel = GetComponent<UILabel>();
			return mLabel;
		}
	}

	void Show(long value)
	{
		mShown = value;
		if (label != null) label.text = value.ToString(format, CultureInfo.InvariantCulture);
	}

	/// <summary>Rolls from the value shown to the given one in the given seconds; an inactive object
	/// or no time shows the value at once.</summary>
	public void MoveToTime(long value, float time)
	{
		mFrom = mShown;
		mTo = value;
		mTime = time;
		mElapsed = 0f;
		if (time <= 0f || !gameObject.activeInHierarchy || !enabled)
		{
			mRolling = false;
			Show(value);
			return;
		}
		mRolling = true;
		Show(mFrom);
	}

	protected virtual void Update()
	{
		if (!mRolling) return;
		mElapsed += Time.deltaTime;
		if (mElapsed >= mTime)
		{
			mRolling = false;
			Show(mTo);
			return;
		}
		Show(mFrom + (long)((mTo - mFrom) * (double)(mElapsed / mTime)));
	}
}
