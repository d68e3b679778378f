using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Runs the game as the host does, from the menu, on typed commands. The connection checks go
/// through http_proxy to this machine: a loopback server that answers every request (online), or a
/// port where nothing listens (offline, the default).
/// </summary>
static class Play {
	public static List<string> Printed = new List<string> ();
	static TcpListener server;
	static int closedPort;

	public static void Start () {
		Engine.Reset ();
		Printed.Clear ();
		Engine.Print = Printed.Add;
		MapHandle.MeDrive = false;
		Online (false);
		Host.Start ();
	}

	/// <summary>
	/// From the menu into level n, with levels up to n unlocked.
	/// </summary>
	public static void Level (int n, string character = "PoliceChar") {
		Start ();
		Run ("click ChooseLevel ChooseLevel.PlayBT", "click ChooseCharacter ChooseCharacter." + character,
			"pref unlockLevel " + n, "click ShopScene ShopScene.Level_" + n, "wait 0.1");
	}

	public static void Run (params string[] lines) {
		foreach (string line in lines) {
			Host.Run (line);
		}
	}

	public static GameObject Find (string path) {
		return Engine.Find (path, true);
	}

	public static T Get<T> (string path) {
		return Find (path).GetComponent<T> ();
	}

	public static bool Said (string start) {
		return Printed.Exists (l => l.StartsWith (start));
	}

	public static void Online (bool online) {
		if (server == null) {
			server = new TcpListener (IPAddress.Loopback, 0);
			server.Start ();
			Task.Run (Answer);
			TcpListener closed = new TcpListener (IPAddress.Loopback, 0);
			closed.Start ();
			closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop ();
		}
		int port = online ? ((IPEndPoint)server.LocalEndpoint).Port : closedPort;
		Environment.SetEnvironmentVariable ("http_proxy", "http://127.0.0.1:" + port);
	}

	static async Task Answer () {
		while (true) {
			using (TcpClient client = await server.AcceptTcpClientAsync ()) {
				NetworkStream stream = client.GetStream ();
				byte[] request = new byte[4096];
				await stream.ReadAsync (request, 0, request.Length);
				byte[] answer = Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
				await stream.WriteAsync (answer, 0, answer.Length);
			}
		}
	}
}
