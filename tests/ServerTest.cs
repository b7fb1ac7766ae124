using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Base of the tests that talk to the game server's stand-in: a blank engine, a fresh server on a
/// free port of 127.0.0.1 with its starting data, and MySocket pointed at it.
/// </summary>
public abstract class ServerTest : IDisposable
{
	protected readonly GameServer server;

	protected ServerTest()
	{
		// Each client's send loop holds a pool thread (Client.connect_Completed) until it is recycled.
		System.Threading.ThreadPool.SetMinThreads(32, 32);
		Host.Reset();
		server = new GameServer(0);
		server.Start();
		MySocket.ServerAdress = "127.0.0.1";
		MySocket.Port = server.Port;
	}

	public virtual void Dispose()
	{
		MySocket.DicConnect();
		server.Stop();
	}

	protected static GameObject Find(string path) { return GameObject.Find(path); }

	protected static bool Logged(string text) { lock (Host.Log) return Host.Log.Exists(l => l.Contains(text)); }

	/// <summary>Connects MySocket and waits the half second the game waits before its first request.</summary>
	protected static void Connect()
	{
		MySocket.Initi();
		Host.Run(25);
	}

	/// <summary>
	/// Where a job starts after the log-in: the configuration loaded (once a run, as the game does),
	/// connected, and the player of "device-1" read by msg 102 into UserBo.ub.
	/// </summary>
	protected static void LogInDevice1()
	{
		if (UpdateVersionPanel.strs == string.Empty)
		{
			SocketReceive.DealMSG6(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(GameServer).Assembly.Location), "config.json")));
		}
		Host.DeviceId = "device-1";
		Connect();
		SocketSend.SendMSG_102(Host.DeviceId);
		if (!Host.RunUntil(() => SocketReceive.result, 500)) throw new Exception("no msg 102 reply");
		SocketReceive.result = false;
	}
}
