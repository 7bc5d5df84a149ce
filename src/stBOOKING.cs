/*
 * Groups a channel number, sound index, delay and loop flag into one record.
 */
using UnityEngine;

public class stBOOKING
{
    public int      m_ch;
    public SOUNDIDX m_idx;
    public float    m_delay;
    public bool     m_loop;
}
