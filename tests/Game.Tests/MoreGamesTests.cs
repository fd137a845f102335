/*
 * Runs the MoreGames scene against a local HTTP server that serves the stubs/promo folder. The
 * constructor makes that server reachable by pointing the process-wide HttpClient default proxy at
 * it. xUnit builds a new instance for each test, so every test gets its own server, and Dispose
 * stops the server and puts the saved proxy back. The tests check three things: that the icons
 * match games.xml from the same folder, the path taken once the server is stopped, and how the
 * NumGames count in PlayerPrefs is handled across restarts that keep the prefs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The MoreGames scene against the promo server's replacement, reached as the game's proxy.
	/// </summary>
	public class MoreGamesTests : IDisposable
	{
		/// <summary>
		/// Found once for the whole class by walking up from the output directory; if no ancestor
		/// holds stubs/promo, dir becomes null at the root and the lookup throws.
		/// </summary>
		static readonly string Promo = Folder("stubs/promo");

		/// <summary>
		/// Kept so that Dispose can restore the default proxy, which is shared by the whole process
		/// and would otherwise affect later tests.
		/// </summary>
		readonly IWebProxy proxy = HttpClient.DefaultProxy;
		HttpListener server;

		public MoreGamesTests()
		{
			// Binding to port 0 lets the system pick a free loopback port. The probe is stopped at
			// once so that the promo server can take that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// From here on, any HttpClient without a proxy of its own sends its requests to this
			// address, where the promo server answers them.
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
			server = PromoServer.Server.Start(port, Promo);
		}

		public void Dispose()
		{
			// The server is stopped before the proxy is restored; in the offline test it has
			// already been stopped once.
			server.Stop();
			HttpClient.DefaultProxy = proxy;
		}

		static string Folder(string path)
		{
			DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
			while (!Directory.Exists(Path.Combine(dir.FullName, path)))
				dir = dir.Parent;
			return Path.Combine(dir.FullName, path);
		}

		static List<GameObject> Icons()
		{
			// Reads the member named frames of the MoreGames component, which holds one object per
			// listed game in list order.
			return Player.Get<List<GameObject>>(World.Find("MoreGames").GetComponent<MoreGames>(), "frames");
		}

		[Fact]
		public void ListsTheGamesOfTheServerAndATapOpensTheTappedGamesStore()
		{
			World.Start("MoreGames");
			// The 0.1 s run gives the scene time to fetch the list and icons before anything is
			// checked.
			Player.Run(0.1f);
			XElement[] games = XDocument.Load(Path.Combine(Promo, "games.xml")).Root.Elements().ToArray();
			List<GameObject> icons = Icons();
			Assert.Equal(games.Length, icons.Count);
			Assert.Null(World.Find("Text"));
			for (int i = 0; i < games.Length; i++)
			{
				// Icons are stacked 3 units apart going down, so the third icon sits at y = -6.
				Assert.Equal(-3f * i, icons[i].transform.position.y, 3);
				Assert.Equal((string)games[i].Element("name"), icons[i].GetComponentInChildren<TextMesh>().text);
				Texture2D icon = icons[i].GetComponent<MeshRenderer>().sharedMaterial.mainTexture;
				Assert.Equal(Path.GetFileNameWithoutExtension((string)games[i].Element("icon")), icon.name);
				// The stub icons have different widths (64, 96, 128, and so on), which proves that
				// each frame got its own image and not a shared one.
				Assert.Equal(64 + 32 * i, icon.width);
			}

			// dragged up, the list snaps to the second game; the drag opens nothing, a tap does
			Player.Drag(icons[1], new Vector2(0, 0.8f));
			Player.Run(0.5f);
			// An upward drag of 0.8 is enough to snap the whole list up by one slot, which brings
			// the second icon to y = 0.
			Assert.Equal(0f, icons[1].transform.position.y, 1);
			Assert.Empty(Player.Opened);
			Player.Tap(icons[1]);
			Assert.Equal(new[] { (string)games[1].Element("androidurl") }, Player.Opened);
		}

		[Fact]
		public void OfflineTheListTellsToCheckTheConnectionAndRemovesItself()
		{
			// With the server stopped before the scene starts, the request to the proxy port
			// fails.
			server.Stop();
			World.Start("MoreGames");
			Player.Run(0.1f);
			Assert.Equal("Please check your connection.", World.Find("Text").GetComponent<TextMesh>().text);
			Assert.Null(World.Find("MoreGames"));
			Assert.Null(World.Find("Game(Clone)"));
			Assert.False(PlayerPrefs.HasKey("NumGames"));
		}

		[Fact]
		public void PollGamesStoresTheCountFirstAndShowsItsTextOnlyWhenALaterRunFindsMore()
		{
			World.Start("MoreGames");
			// The check runs right after Start with no Player.Run, so the first run has already
			// stored the server's count of 3.
			Assert.False(World.Find("PollGames").GetComponent<Text>().enabled);
			Assert.Equal(3, PlayerPrefs.GetInt("NumGames"));
			// A stored count of 2 is below the server's 3, so the text is shown and the count is
			// reset to 3; a stored 5 shows nothing but is still overwritten with 3.
			Assert.True(RunWith(2));
			Assert.Equal(3, PlayerPrefs.GetInt("NumGames"));
			Assert.False(RunWith(5));
			Assert.Equal(3, PlayerPrefs.GetInt("NumGames"));
		}

		/// <summary>
		/// Seeds the stored count, saves it so that the restart can read it, restarts without
		/// clearing prefs and reports whether the PollGames text is enabled.
		/// </summary>
		static bool RunWith(int storedCount)
		{
			PlayerPrefs.SetInt("NumGames", storedCount);
			PlayerPrefs.Save();
			World.Start("MoreGames", true);
			return World.Find("PollGames").GetComponent<Text>().enabled;
		}
	}
}
