// What the test classes share: one frame loop at a time, a data folder of their own, blank scene
// objects, and a loopback server for the client's GameSocket.
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide frame loop, so tests that step it must not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestKit
{
	// What the tests save (PlayerPrefs, the table cache) goes to a folder of their own, not the user's.
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Init() { Engine.DataDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + Environment.ProcessId); }

	internal static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	internal static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}
}

// A one-connection loopback server that GameSocket is connected to.
sealed class Loopback : IDisposable
{
	readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
	public readonly Socket Client;
	public readonly NetworkStream Stream;
	public Loopback()
	{
		m_listener.Start();
		Assert.True(GameSocket.Connect("127.0.0.1", ((IPEndPoint)m_listener.LocalEndpoint).Port));
		Client = m_listener.AcceptSocket();
		Client.NoDelay = true;
		Stream = new NetworkStream(Client);
		Stream.ReadTimeout = 5000;
	}
	public void Dispose()
	{
		GameSocket.End();
		Client.Close();
		m_listener.Stop();
	}
}
