/*
 * Counts label values toward target numbers over time. SetRolling queues a RollingState, and
 * AniStart starts one coroutine per queued entry and then empties the queue. Each coroutine moves
 * the shown value a step every frame and writes the exact target once the time is up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RollingState
{
    public UILabel m_Label;
    public long prevValue;
    public long m_fValue;
    public float m_During = 1.0f;
    public int type;
}

public class RollingNumber : MonoBehaviour {

    public static RollingNumber Instance;

    List<RollingState> rollingList = new List<RollingState>();
	
    void Awake()
    {
        Instance = this;
    }

    public void SetRolling(UILabel label, long _value, float tiem, int type)
    {
        RollingState data = new RollingState();
        data.m_Label = label;
        // prevValue is copied from the new object's m_fValue before that field is assigned, so
        // every roll starts from 0.
        data.prevValue = data.m_fValue;
        data.m_fValue = _value;
        data.m_During = tiem;
        data.type = type;

        rollingList.Add(data);        
    }

    public void AniStart()
    {
        for(int i=0; i<rollingList.Count; i++)
        {
            StartCoroutine("UpdateMoveToTime", rollingList[i]);
        }
        
        // Each running coroutine keeps its own RollingState reference, so clearing the list only
        // empties the queue.
        rollingList.Clear();
    }

    IEnumerator UpdateMoveToTime(RollingState rolling)
    {
        long value = rolling.m_fValue;
        long distance = Abs(rolling.prevValue - value);

        float limitTime = rolling.m_During;

        while(true)
        {            
            yield return null;

            // Each frame moves the frame's share of the full distance; for example 1000 over 1
            // second at deltaTime 0.02 gives 20. Steps are cut to whole numbers, so 30 over 1
            // second at 0.02 gives 0.6, which becomes 0, and the label stays put until the final
            // write.
            float dis = distance * ( Time.deltaTime / rolling.m_During);
            rolling.prevValue = GetMovedValue(rolling.prevValue, value, dis);

            if(rolling.type == 0)
            {            
                rolling.m_Label.text = rolling.prevValue.ToString();
            }
            else
            {
                rolling.m_Label.text = Function.GetMoney(rolling.prevValue, false, false);
            }
            
            // The time check comes after the label is written, so the loop runs one frame past the
            // duration.
            if(limitTime < 0)
                break;

            limitTime -= Time.deltaTime;
        }
        
        // The final write shows the exact target, whatever the truncated steps reached.
        if(rolling.type == 0)
        {            
            rolling.m_Label.text = value.ToString();
        }
        else
        {
            rolling.m_Label.text = Function.GetMoney(value, false, false);
        }
    }

    long Abs(long _value)
    {
        return (_value > 0) ? _value : -_value;
    }

    long GetMovedValue(long _start, long _end, float _distance)
    {
        if(_start == _end)
        {
            return _end;
        }

        float distance = Abs(_start - _end);

        // When the remaining gap is smaller than the step, the target is returned directly, so the
        // value never overshoots.
        if(distance < _distance)
        {
            return _end;
        }

        if(_start < _end)
        {
           
            return (_start+(long)_distance);
        }
        else
        {
            return (_start-(long)_distance);
        }        
    }    
}
