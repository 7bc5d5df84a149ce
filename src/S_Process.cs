/*
 * Polls GameSocket for incoming packets at a fixed interval and queues them. A single instance
 * survives scene loads. Each frame while GameSocket.isActive holds, Process adds the frame time to
 * the shared GameSocket.timer. Once at least 0.05 s has built up, it resets the timer, bumps
 * GameSocket.counter and tries to fetch one packet into a fresh Packet, appending it to PacketList
 * on success.
 */
using System.Collections.Generic;
using UnityEngine;

public class S_Process : MonoBehaviour
{
    public static S_Process Instance;
    public List<Packet> PacketList = new List<Packet>();
    private float pingTickCount;

    public class Packet
    {
        public int[] m_iData;
        public ByteBuffer[] m_bytebuffer;

        public Packet()
        {
            this.m_iData = new int[2];
            this.m_bytebuffer = new ByteBuffer[1];
            this.m_bytebuffer[0] = new ByteBuffer();
        }
    }
    public S_Process()
    {
    }

    private void Awake()
    {
        if (Instance)
        {
            Object.Destroy(this);
            Object.Destroy(base.gameObject);
        }
        else
        {
            Instance = this;
            Object.DontDestroyOnLoad(base.gameObject);
            this.PacketList.Clear();
        }
    }

    private void Process()
    {
        GameSocket.timer += Time.deltaTime;
        // At most one packet is taken per tick; at 60 fps, ticks fall about every third frame (3 ×
        // 16.7 ms ≈ 50 ms).
        if (GameSocket.timer >= 0.05f)
        {
            this.pingTickCount += GameSocket.timer;
            GameSocket.counter++;
            GameSocket.timer = 0f;
            Packet item = new Packet();
            if (GameSocket.GetPacket(item.m_iData, item.m_bytebuffer))
            {
                this.PacketList.Add(item);
            }
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (GameSocket.isActive)
        {
            this.Process();
        }
    }
}
