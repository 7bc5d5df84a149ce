// The network layer (ByteBuffer, PKMAKER, GameSocket) against the packet classes and a dispatcher:
// records come back field for field, GetPacket hands out whole packets however the bytes arrive,
// and a dispatcher passes each packet to the handler registered for its id.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("GameSocket")]
public class NetworkTests
{
	/// <summary>
	/// Polls GetPacket until count packets have arrived or five seconds pass, with a fresh Packet
	/// each round for GetPacket to fill. A false return means no whole packet is ready yet, so it
	/// sleeps 5 ms. On timeout it returns fewer than count, which is why callers assert the count.
	/// </summary>
	static List<S_Process.Packet> Receive(int count)
	{
		List<S_Process.Packet> got = new List<S_Process.Packet>();
		DateTime deadline = DateTime.UtcNow.AddSeconds(5);
		while (got.Count < count && DateTime.UtcNow < deadline)
		{
			S_Process.Packet p = new S_Process.Packet();
			if (GameSocket.GetPacket(p.m_iData, p.m_bytebuffer)) got.Add(p);
			else Thread.Sleep(5);
		}
		return got;
	}

	[Fact]
	public void MainHomeRecordComesBackThroughItsReader()
	{
		stMAINHOME sent = new stMAINHOME();
		// 5000000000 is beyond Int32 range, so this checks that the money field goes through as 64
		// bits; the -3 below checks that the sign survives.
		sent.nMoney = 5000000000L;
		sent.nCash = -3;
		stNotice notice = new stNotice();
		notice.Index = 7; notice.ACT = 1; notice.Kind = 2; notice.Highlight = 1; notice.FUNC = 3;
		// The Korean and Indonesian texts check that multi-byte strings keep their length and
		// content through the writer and the reader.
		notice.TitleEN = "Event"; notice.TitleID = "Acara spesial"; notice.DescEN = "이벤트 안내";
		notice.DescID = "Hadiah harian"; notice.URLEN = "http://a/en"; notice.URLID = "http://a/id";
		sent.noticeList.Add(notice);
		sent.inviteFacebookIDList.Add("친구1");
		sent.inviteFacebookIDList.Add("teman2");

		ByteBuffer b = new ByteBuffer();
		sent.get(b);
		stMAINHOME got = new stMAINHOME();
		got.set(new ByteBuffer[] { b });

		// The reader must consume exactly the bytes the writer appended. A field written and read
		// with different widths, or in a different order, would leave these positions unequal.
		Assert.Equal(b._nAddPos, b._nReadPos);
		Assert.Equal(sent.nMoney, got.nMoney);
		Assert.Equal(sent.nCash, got.nCash);
		Assert.Single(got.noticeList);
		stNotice n = got.noticeList[0];
		Assert.Equal(new object[] { 7, 1, 2, "Event", "Acara spesial", "이벤트 안내", "Hadiah harian", "http://a/en", "http://a/id", 1, 3 },
			new object[] { n.Index, n.ACT, n.Kind, n.TitleEN, n.TitleID, n.DescEN, n.DescID, n.URLEN, n.URLID, n.Highlight, n.FUNC });
		Assert.Equal(sent.inviteFacebookIDList, got.inviteFacebookIDList);
		// Lists that were never filled must come back empty rather than missing.
		Assert.Empty(got.giftList);
		Assert.Empty(got.messagesList);
	}

	[Fact]
	public void GetPacketReturnsWholePacketsHoweverTheyArrive()
	{
		using (Loopback server = new Loopback())
		{
			ByteBuffer sync5 = new ByteBuffer();
			PKMAKER.make_Byte(sync5, 5);
			PKMAKER.make_Int32(sync5, 1500);
			byte[] one = GameSocket.Frame(3537, sync5);
			byte[] two = GameSocket.Frame(3007, new byte[0], 0);
			ByteBuffer chat = new ByteBuffer();
			PKMAKER.make_String(chat, "bot");
			PKMAKER.make_String(chat, "안녕 apa kabar");
			PKMAKER.make_String(chat, "봇");
			byte[] three = GameSocket.Frame(3521, chat);

			// One packet in two pieces, then two packets in one write.
			server.Client.Send(one, 0, 7, SocketFlags.None);
			Thread.Sleep(100);
			// Only the first 7 bytes of the first frame have arrived, so no whole packet is ready
			// and GetPacket must return false. The partial bytes have to stay buffered for the
			// rest that is sent next.
			Assert.False(GameSocket.GetPacket(new int[2], new ByteBuffer[] { new ByteBuffer() }));
			server.Client.Send(one, 7, one.Length - 7, SocketFlags.None);
			byte[] both = new byte[two.Length + three.Length];
			two.CopyTo(both, 0);
			three.CopyTo(both, two.Length);
			server.Client.Send(both);

			List<S_Process.Packet> got = Receive(3);
			Assert.Equal(3, got.Count);
			// Packets come out in send order: the one split across two writes first, then the two
			// that shared one write.
			Assert.Equal(new[] { 3537, 3007, 3521 }, got.ConvertAll(p => p.m_iData[(int)EPacketSize.TYPE]));
			CS.R_GAMESYNC sync = new CS.R_GAMESYNC(got[0].m_bytebuffer);
			Assert.Equal(5, sync.nSTEP);
			Assert.Equal(1500, sync.nTIME);
			// Frame 3007 was built with an empty body, so its SIZE slot is 0.
			Assert.Equal(0, got[1].m_iData[(int)EPacketSize.SIZE]);
			CS.R_SESSIONCHATMSG msg = new CS.R_SESSIONCHATMSG(got[2].m_bytebuffer);
			Assert.Equal("안녕 apa kabar", msg.szCHATMSG);
			Assert.Equal("봇", msg.szNickname);

			// The server hangs up: the connection ends and the drop is flagged.
			GameSocket.m_bdisMessage = false;
			server.Client.Shutdown(SocketShutdown.Both);
			DateTime deadline = DateTime.UtcNow.AddSeconds(5);
			// The loop keeps calling GetPacket until isActive falls or five seconds pass.
			while (GameSocket.isActive && DateTime.UtcNow < deadline)
			{
				GameSocket.GetPacket(new int[2], new ByteBuffer[] { new ByteBuffer() });
				Thread.Sleep(5);
			}
			Assert.False(GameSocket.isActive);
			Assert.True(GameSocket.m_bdisMessage);
		}
	}

	[Fact]
	public void DispatcherGivesHandlerThePacketWhoseIdItRegistered()
	{
		// Reuses the S_Process that an earlier test may have created rather than adding a second
		// one.
		if (S_Process.Instance == null)
			new GameObject("S_Process").AddComponent<S_Process>();
		S_Process proc = S_Process.Instance;
		GameObject go = new GameObject("NetworkTests dispatcher");
		LoginSocketProcess dispatcher = go.AddComponent<LoginSocketProcess>();
		BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
		List<S_Process.Packet> handled = new List<S_Process.Packet>();
		// SetPEHandler is not public, so it is called by reflection. It registers the callback for
		// id 1500 only.
		typeof(LoginSocketProcess).GetMethod("SetPEHandler", any).Invoke(dispatcher,
			new object[] { 1500, new ProtocolEventCallWithPacket(p => handled.Add(p)) });

		using (Loopback server = new Loopback())
		{
			ByteBuffer body = new ByteBuffer();
			PKMAKER.make_String(body, "Selamat datang, 환영합니다");
			PKMAKER.make_Int64(body, 42L);
			// 1501 goes first and has no handler, so the test can check that the dispatcher skips
			// it.
			server.Client.Send(GameSocket.Frame(1501, new byte[0], 0));
			server.Client.Send(GameSocket.Frame(1500, body));

			// S_Process takes one packet per 0.05 s tick; tick until both are queued.
			DateTime deadline = DateTime.UtcNow.AddSeconds(5);
			while (proc.PacketList.FindAll(p => p.m_iData[(int)EPacketSize.TYPE] == 1500 || p.m_iData[(int)EPacketSize.TYPE] == 1501).Count < 2 && DateTime.UtcNow < deadline)
			{
				// Setting the timer before each reflected Process call makes every call a due tick
				// without waiting for frames.
				GameSocket.timer = 0.05f;
				typeof(S_Process).GetMethod("Process", any).Invoke(proc, null);
				Thread.Sleep(5);
			}
			// One Update hands the queued 1500 packet to its handler and takes it off PacketList.
			typeof(LoginSocketProcess).GetMethod("Update", any).Invoke(dispatcher, null);
		}

		Assert.Single(handled);
		Assert.Equal(1500, handled[0].m_iData[(int)EPacketSize.TYPE]);
		// The body is read in the order it was written: the string first, then the Int64.
		Assert.Equal("Selamat datang, 환영합니다", PKMAKER.get_String(handled[0].m_bytebuffer));
		Assert.Equal(42L, PKMAKER.get_Int64(handled[0].m_bytebuffer));
		// An id with no handler stays queued for another dispatcher.
		S_Process.Packet other = proc.PacketList.Find(p => p.m_iData[(int)EPacketSize.TYPE] == 1501);
		Assert.NotNull(other);
		Assert.DoesNotContain(handled[0], proc.PacketList);
		// The leftover 1501 packet is removed, and the dispatcher is destroyed, so later tests
		// that share this S_Process start with no stray packet.
		proc.PacketList.Remove(other);
		UnityEngine.Object.DestroyImmediate(go);
	}
}
