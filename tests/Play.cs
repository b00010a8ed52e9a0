// Drives the example's scenes with the player's commands. The engine stand-in is static state, so
// tests run one at a time, each from a reset. The internet check goes through http_proxy: a local
// responder answering 200 stands for the internet, a closed loopback port for none.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

class Play
{
	static readonly int Responder = Respond();
	static readonly int Closed = ClosedPort();
	readonly StringWriter output = new StringWriter();
	readonly Host host;

	// Starts the game, newly installed unless relaunch keeps what the last run saved; the internet
	// check passes only where internet is true.
	public Play(bool internet = false, bool relaunch = false)
	{
		if (!relaunch) PlayerPrefs.DeleteAll();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + (internet ? Responder : Closed));
		host = new Host(output);
	}

	// Runs the commands, one a line; returns what they printed, cut before each screen shown, so
	// that the last screen is the last element.
	public string[] Do(string commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string line in commands.Split('\n'))
		{
			if (!host.Run(line)) break;
		}
		return output.ToString().Substring(start).Split("scene ");
	}

	public static string[] Run(string commands, bool internet = false)
	{
		return new Play(internet).Do(commands);
	}

	// The commands from the menu that reach the race on that level.
	public static string Race(int level)
	{
		return "click Play_Click\nwait 0.1\nclick LevelClick " + level + "\nwait 2.2\n";
	}

	static int Respond()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				using TcpClient client = listener.AcceptTcpClient();
				NetworkStream stream = client.GetStream();
				var request = new StringBuilder();
				var buffer = new byte[4096];
				int n;
				while (!request.ToString().Contains("\r\n\r\n") && (n = stream.Read(buffer, 0, buffer.Length)) > 0)
					request.Append(Encoding.ASCII.GetString(buffer, 0, n));
				byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
				stream.Write(answer, 0, answer.Length);
			}
		}) { IsBackground = true }.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	static int ClosedPort()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}
}
