// Stand-in for the game's server, which can't be had here: on 127.0.0.1 (port from the first
// argument, else 8080) it answers GET /gameadd.php?game_name=...&question=..., also in the absolute
// form that a request sent through a proxy has, prints and keeps each question it gets, and answers
// 200. The game reaches it through http_proxy (see README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

var server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 8080);
Console.WriteLine("Game server stand-in on 127.0.0.1:" + server.Port);
Thread.Sleep(Timeout.Infinite);

public class GameServer {
	readonly TcpListener listener;
	public readonly List<string> questions = new List<string>();

	public GameServer(int port) {
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		_ = Serve();
	}

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public void Stop() {
		listener.Stop();
	}

	async Task Serve() {
		while (true) {
			TcpClient client;
			try {
				client = await listener.AcceptTcpClientAsync();
			} catch (Exception) {
				return;
			}
			using (client)
			using (NetworkStream stream = client.GetStream()) {
				var reader = new StreamReader(stream, Encoding.UTF8);
				string[] request = ((await reader.ReadLineAsync()) ?? "").Split(' ');
				while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) {
				}
				string status = "404 Not Found";
				if (request.Length == 3 && request[0] == "GET") {
					var target = new Uri(new Uri("http://localhost/"), request[1]);
					if (target.AbsolutePath == "/gameadd.php") {
						var query = HttpUtility.ParseQueryString(target.Query);
						lock (questions) {
							questions.Add(query["question"]);
						}
						Console.WriteLine("Question for " + query["game_name"] + ": " + query["question"]);
						status = "200 OK";
					}
				}
				await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: 2\r\nConnection: close\r\n\r\nOK"));
			}
		}
	}
}
