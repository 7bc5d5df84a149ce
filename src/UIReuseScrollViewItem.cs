/*
 * Tracks which data index an item shows, reporting when that index changes so callers can refresh
 * only changed items.
 */
using UnityEngine;

public class UIReuseScrollViewItem : MonoBehaviour
{
    /// <summary>
    /// Starts at -1, so the first OnChangeItem with any non-negative index returns true.
    /// </summary>
    protected int m_iIndex = -1;

    public int INDEX
    {
        get
        {
            return m_iIndex;
        }
    }

    public virtual bool OnChangeItem(int iIndex)
    {
        if (INDEX != iIndex)
        {
            this.m_iIndex = iIndex;
            return true;
        }

        return false;
    }

    public virtual bool UpdateData()
    {
        return this.gameObject.activeSelf;
    }
}
