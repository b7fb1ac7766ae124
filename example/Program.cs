using System;
using UnityEngine;

/// <summary>
/// The start: starts the game server's stand-in on 127.0.0.1, builds the first scene, runs frames
/// until the game waits for the player (the main menu, the role panel for a new device, or the
/// update prompt when the server's data holds a newer package), and
/// prints the log. Settings: the device id (first argument, default "device-1") and the port
/// (second argument, default 0: a free one).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		GameServer server = new GameServer(args.Length > 1 ? int.Parse(args[1]) : 0);
		server.Start();
		MySocket.Port = server.Port;
		Host.DeviceId = args.Length > 0 ? args[0] : "device-1";
		Host.Echo = true;
		Scenes.Start("127.0.0.1", server.UpdateUrl);
		bool waiting = Host.RunUntil(() => GameObject.Find("start_main/Menu") != null || GameObject.Find("start_main/Login/Panels/Panel_chuangjianjuese") != null || GameObject.Find("UI Root/update") != null, 3000);
		GameObject prompt = GameObject.Find("UI Root/update/text");
		Console.WriteLine(!waiting ? "Stopped before the player was asked." : prompt != null ? "Waiting for the player at the update prompt: " + prompt.GetComponent<UILabel>().text.Replace("\n", " / ")
			: "Waiting for the player in " + Application.loadedLevelName + ": " + (GameObject.Find("start_main/Menu") != null ? "main menu, " + UserBo.ub.userName + " level " + UserBo.ub.userLv : "role panel"));
		MySocket.DicConnect();
		server.Stop();
		return waiting ? 0 : 1;
	}
}
