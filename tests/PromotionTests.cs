using System;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class PromotionTests : Scene
{
	// Zone B's server file: the store ids and a 2 x 2 image, or an image that can't be had.
	public static string ZoneBFile(string ids = "a,b,c,d", bool image = true)
	{
		// The image element holds either the URL of a freshly written PNG or a file URL on a path
		// the tests never create, so that download fails and the promotion has to cope without a
		// picture.
		return FileUrl("zoneB.xml", "<?xml version=\"1.0\"?><games><ids>" + ids + "</ids><image>"
			+ (image ? FileUrl("zoneB.png", png: Png()) : "file:///nowhere/zoneB.png") + "</image></games>");
	}

	// LoadXmlImage's server file: the first game's ids and image, then the end game's.
	static string SceneFile(string firstId, string endId, bool endImage = true)
	{
		// Both images are the same PNG saved under two names. With endImage false, the end image
		// becomes an unreachable path, so only the first sprite can load.
		string image = FileUrl("first.png", png: Png()), end = endImage ? FileUrl("end.png", png: Png()) : "file:///nowhere/end.png";
		return FileUrl("scene.xml", "<?xml version=\"1.0\"?><games><id>" + firstId + "</id><image>" + image
			+ "</image><idEnd>" + endId + "</idEnd><imageEnd>" + end + "</imageEnd></games>");
	}

	static GameObject LoadedAdsApp(string link, bool connected)
	{
		GameObject app = null;
		Host.LoadScene(() =>
		{
			new GameObject("Main Camera").AddComponent<Camera>();
			app = LoadAdsApp(connected);
			// Both loaders go on the object from LoadAdsApp, which already carries the TestConnect
			// that later tests reach through GetComponent to flip Connected.
			app.AddComponent<LoadAdsInApp>();
			app.AddComponent<LoadXmlImage>().LinkServer = link;
		});
		Host.Run(0.3f);
		return app;
	}

	// The quadrant a sprite shows: 0 top-left, 1 top-right, 2 bottom-left, 3 bottom-right.
	static int Quadrant(Sprite sprite) { return (sprite.rect.y > 0 ? 0 : 2) + (sprite.rect.x > 0 ? 1 : 0); }

	/// <summary>
	/// Indexed by quadrant, matching Png's pixels as GetPixel reads them with y counted from the
	/// bottom. Quadrant 0's rect sits at pixel (0, 1), which is red.
	/// </summary>
	static readonly Color[] Colours = { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1), new Color(1, 1, 1, 1) };

	[Fact]
	public void ConnectionCheckFollowsTheAnswersAndAsksAgainAfterEach()
	{
		// Port 0 lets the system choose a free loopback port. The tiny HTTP server below counts
		// each request and answers 200 ok with Connection: close, so every check needs a fresh
		// connection.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int requests = 0;
		Task.Run(() =>
		{
			while (true)
			{
				using TcpClient client = listener.AcceptTcpClient();
				NetworkStream stream = client.GetStream();
				var buffer = new byte[4096];
				string head = "";
				while (!head.Contains("\r\n\r\n")) head += Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer));
				// Incremented with Interlocked because the test thread reads the count while this
				// loop runs on another thread.
				Interlocked.Increment(ref requests);
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
			}
		});
		IWebProxy proxy = HttpClient.DefaultProxy;
		// Routing HttpClient's default proxy to the listener sends the connection check's requests
		// here. The previous proxy is restored in finally, even if an assert fails.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		try
		{
			TestConnect connect = null;
			Host.LoadScene(() => connect = Make("LoadAdsApp").AddComponent<TestConnect>());
			// The first check is answered within 0.1 s. There is still only one request at 1.5 s
			// and a second by 1.7 s, so the check repeats between 1.5 and 1.7 s after the first.
			Host.Run(0.1f);
			Assert.True(connect.Connected);
			Assert.Equal(1, requests);
			Host.Run(1.4f);
			Assert.Equal(1, requests);
			Host.Run(0.2f);
			Assert.Equal(2, requests);

			// Once the listener is stopped, later requests fail: Connected must turn false, and
			// InternetConnect must agree with the platform's network-available flag.
			listener.Stop();
			Host.Run(1.7f);
			Assert.False(connect.Connected);
			Assert.Equal(NetworkInterface.GetIsNetworkAvailable(), connect.InternetConnect());
		}
		finally
		{
			HttpClient.DefaultProxy = proxy;
			listener.Stop();
		}
	}

	/// <summary>
	/// The expected store id is "abcd" indexed by quadrant, so with fewer ids only the quadrants
	/// that have an id may ever be shown; with "a" only the top-left passes.
	/// </summary>
	[Theory]
	[InlineData("a,b,c,d")]
	[InlineData("a,b")]
	[InlineData("a")]
	public void ZoneBShowsAQuadrantAndOpensTheStorePageOfItsId(string ids)
	{
		AppInAppAdsZoneB ads = null;
		Host.LoadScene(() =>
		{
			new GameObject("Main Camera").AddComponent<Camera>();
			LoadAdsApp(true).AddComponent<LoadAdsInApp_ZoneB>().LinkServer = ZoneBFile(ids);
			Make("DialogQuit");
			// At (1, 1) with a one-unit box, Click presses screen point (740, 460): 640 + 100 * 1
			// across and 360 + 100 * 1 up.
			GameObject img = Make("img1", 1, 1);
			img.AddComponent<SpriteRenderer>();
			Box(img);
			ads = img.AddComponent<AppInAppAdsZoneB>();
		});
		Host.Run(0.2f);
		// Twelve rounds give ShowAds repeated chances to pick quadrants. Each round checks that
		// the sprite's corner pixel colour matches its quadrant and that a click opens that
		// quadrant's id.
		for (int i = 0; i < 12; i++)
		{
			ads.ShowAds();
			Sprite sprite = ads.GetComponent<SpriteRenderer>().sprite;
			int quadrant = Quadrant(sprite);
			Assert.Equal(Colours[quadrant], sprite.texture.GetPixel((int)sprite.rect.x, (int)sprite.rect.y));
			Click(ads.gameObject);
			Assert.EndsWith("OpenURL: market://details?id=" + "abcd"[quadrant], Output.Trim());
		}
	}

	[Fact]
	public void ScenePromotionShowsTheFourQuadrantsInTurnAndClearsOffline()
	{
		GameObject app = LoadedAdsApp(SceneFile("a,b,c,d", "e"), true);
		AppInAppAds ads = null;
		Host.LoadScene(() =>
		{
			GameObject go = Make("Promotion", 2, 2);
			go.AddComponent<SpriteRenderer>();
			Box(go);
			ads = go.AddComponent<AppInAppAds>();
			ads.isFirst = true;
			ads.renderBG = Make("Frame").AddComponent<SpriteRenderer>();
		});
		SpriteRenderer render = ads.GetComponent<SpriteRenderer>();
		// The order 2, 3, 0, 1, 2 starts bottom-left and wraps around. Each check comes one frame
		// plus 0.9 simulated seconds after the previous one.
		foreach (int quadrant in new[] { 2, 3, 0, 1, 2 })
		{
			Host.Frame();
			Assert.Equal(quadrant, Quadrant(render.sprite));
			Click(ads.gameObject);
			Assert.EndsWith("OpenURL: market://details?id=" + "abcd"[quadrant], Output.Trim());
			Host.Run(1 - 3 / 30f);
		}

		// Marking the connection down must, within one frame, clear the sprite and disable both
		// the collider and the frame renderer.
		app.GetComponent<TestConnect>().Connected = false;
		Host.Frame();
		Assert.Null(render.sprite);
		Assert.False(ads.GetComponent<BoxCollider2D>().enabled);
		Assert.False(ads.renderBG.enabled);
	}

	[Fact]
	public void EndPromotionShowsNothingBeforeItsGameIsLoaded()
	{
		AppInAppAds ads = null;
		Host.LoadScene(() =>
		{
			LoadAdsApp(true);
			GameObject go = Make("Promotion");
			go.AddComponent<SpriteRenderer>();
			ads = go.AddComponent<AppInAppAds>();
		});
		// With no LoadXmlImage in the scene there is nothing to show. After 1.1 s the captured
		// Output must hold no exception text, and the sprite stays null.
		Host.Run(1.1f);
		Assert.DoesNotContain("Exception", Output);
		Assert.Null(ads.GetComponent<SpriteRenderer>().sprite);
	}

	/// <summary>
	/// isFirst picks which loaded game the image shows. The renderer is assigned inside the scene
	/// build, before the component runs.
	/// </summary>
	static XmlImage Image(bool isFirst)
	{
		XmlImage image = null;
		Host.LoadScene(() =>
		{
			image = Make("XmlImage").AddComponent<XmlImage>();
			image.isFirst = isFirst;
			image.myXmlImage = image.gameObject.AddComponent<SpriteRenderer>();
		});
		return image;
	}

	[Fact]
	public void PromotionImageShowsTheFirstGameAndGoesToItsPage()
	{
		LoadXmlImage load = LoadedAdsApp(SceneFile("first.game", "end.game"), true).GetComponent<LoadXmlImage>();
		// XmlImage also depends on the machine's network flag, so this assert fails, rather than
		// skips, on a machine with no network.
		Assert.True(NetworkInterface.GetIsNetworkAvailable(), "XmlImage shows only with a network up");
		XmlImage image = Image(true);
		Assert.True(image.gameObject.activeSelf);
		Assert.Same(load.mySprite, image.myXmlImage.sprite);
		Assert.Equal(2, load.mySprite.texture.width);
		// RequireReceiver makes SendMessage throw if nothing handles gotoLink. One frame later the
		// object must be destroyed and the first game's page opened.
		image.gameObject.SendMessage("gotoLink", SendMessageOptions.RequireReceiver);
		Host.Frame();
		Assert.True(image == null);
		Assert.EndsWith("OpenURL: market://details?id=first.game", Output.Trim());
	}

	[Fact]
	public void PromotionImageShowsTheEndGameAndHidesWithoutOneOrOffline()
	{
		LoadXmlImage load = LoadedAdsApp(SceneFile("first.game", "end.game"), true).GetComponent<LoadXmlImage>();
		XmlImage end = Image(false);
		Assert.Same(load.mySpriteEnd, end.myXmlImage.sprite);
		end.gameObject.SendMessage("gotoLink", SendMessageOptions.RequireReceiver);
		Assert.EndsWith("OpenURL: market://details?id=end.game", Output.Trim());

		// With the connection marked down, a newly loaded first-game image deactivates itself.
		load.GetComponent<TestConnect>().Connected = false;
		Assert.False(Image(true).gameObject.activeSelf);

		// Reset clears the world, and the second app gets an unreachable end image: the first
		// sprite still loads, mySpriteEnd stays null, and the end image hides.
		Host.Reset();
		load = LoadedAdsApp(SceneFile("first.game", "end.game", false), true).GetComponent<LoadXmlImage>();
		Assert.NotNull(load.mySprite);
		Assert.Null(load.mySpriteEnd);
		Assert.False(Image(false).gameObject.activeSelf);
	}
}
