using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game's fixed address is reached through a proxy on this machine, as http_proxy does.</summary>
public class RequestTests {
	static string Send(int proxyPort) {
		// DefaultProxy is static: every HttpClient created after this goes through the given local
		// port.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + proxyPort);
		GameManager gm = Play.Start();
		gm.Tap("type Some new game");
		gm.Tap("SendZapros");
		return GameObject.Find("Text_Error").GetComponent<Text>().text;
	}

	[Fact]
	public void SendZaprosHandsTheQuestionToTheGameServer() {
		var server = new GameServer(0);
		try {
			Assert.Equal("Request has been sent", Send(server.Port));
			Assert.Equal(new[] { "Some new game" }, server.questions);
		} finally {
			server.Stop();
		}
	}

	[Fact]
	public void SendZaprosWithNoServerShowsError() {
		// Port 0 takes a free port; stopping the server leaves a port that nothing listens on,
		// which gives "Error".
		var server = new GameServer(0);
		int port = server.Port;
		server.Stop();

		Assert.Equal("Error", Send(port));
	}
}
