/*
 * Exercises the menu scripts: the terms popup, Escape handling by FullScreen, the quit dialog
 * offline and with zone B promotions, and the ad manager. Each test wires its objects inside
 * Host.LoadScene, then runs frames, presses keys or calls public methods. It checks active flags
 * and the lines that the engine services and ad calls print to Output. Time.timeScale,
 * AudioListener.pause and MyAdsManager.interstitial are statics that the dialog and ads code
 * change.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class MenuTests : Scene
{
	/// <summary>
	/// This ad unit id follows "banner shown: " or "banner hidden: " in Output, so the end of
	/// Output gives the banner's latest state.
	/// </summary>
	const string Banner = "ca-app-pub-0000000000000000/0000000000";

	[Fact]
	public void TermsPopupOpensThePrivacyPageClosesAndLoadsTheNextScreen()
	{
		TermOfUse terms = null;
		Host.LoadScene(() => terms = Make("TermOfUse1").AddComponent<TermOfUse>());
		terms.OpenLinkHome();
		terms.PressOK();
		// The privacy link must be printed directly before the level load. Carriage returns are
		// stripped so that the newline match also holds with CRLF output.
		Assert.Contains("OpenURL: http://www.zalratia.com/privacy/\nLoadLevel: HomeLoading", Output.Replace("\r", ""));
		terms.ClosePopup();
		Assert.False(terms.gameObject.activeSelf);
		terms.DestroyPopup();
		// The destroyed popup compares equal to null only after a frame, as Unity destroys objects
		// at the end of the frame.
		Host.Frame();
		Assert.True(terms == null);
	}

	[Fact]
	public void BackKeyClosesThePopupsOneAtATimeThenTogglesTheQuitDialog()
	{
		GameObject dialog = null, xml = null;
		GraphicRaycaster raycaster = null;
		Host.LoadScene(() =>
		{
			Make("Ads").AddComponent<MyAdsManager>();
			raycaster = Make("Canvas").AddComponent<GraphicRaycaster>();
			FullScreen screen = new GameObject("Main Camera").AddComponent<FullScreen>();
			screen.EnableBanner = true;
			screen.DialogQuit = dialog = Make("DialogQuit", active: false);
			Make("TermOfUse1").AddComponent<TermOfUse>();
			Make("TermOfUse2").AddComponent<TermOfUse>();
			xml = Make("xmlTems");
		});
		// The first frame sets the canvas raycaster to block all objects and, with EnableBanner
		// on, shows the banner.
		Host.Frame();
		Assert.Equal(GraphicRaycaster.BlockingObjects.All, raycaster.blockingObjects);
		Assert.EndsWith("banner shown: " + Banner, Output.Trim());

		// Each Escape closes one thing, newest first: TermOfUse2, then TermOfUse1, then xmlTems.
		// The quit dialog stays shut while any of them is open.
		Host.Key(KeyCode.Escape);
		Assert.Null(GameObject.Find("TermOfUse2"));
		Assert.NotNull(GameObject.Find("TermOfUse1"));
		Host.Key(KeyCode.Escape);
		Assert.Null(GameObject.Find("TermOfUse1"));
		Assert.True(xml.activeSelf);
		Host.Key(KeyCode.Escape);
		Assert.False(xml.activeSelf);
		Assert.False(dialog.activeSelf);

		// With nothing else open, Escape toggles the quit dialog. Opening it stops time and audio
		// and hides the banner, and the next Escape undoes all three.
		Host.Key(KeyCode.Escape);
		Assert.True(dialog.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.EndsWith("banner hidden: " + Banner, Output.Trim());

		Host.Key(KeyCode.Escape);
		Assert.False(dialog.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.EndsWith("banner shown: " + Banner, Output.Trim());
	}

	// The quit dialog with its parts; zone B's promotions are loaded from a file when online.
	static DialogQuit QuitDialog(bool online)
	{
		GameObject app = LoadAdsApp(online);
		// Only the online dialog gets a zone B loader, pointed at a local file from
		// PromotionTests.
		if (online) app.AddComponent<LoadAdsInApp_ZoneB>().LinkServer = PromotionTests.ZoneBFile();
		Make("Ads").AddComponent<MyAdsManager>();
		new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<FullScreen>().EnableBanner = true;
		GameObject go = Make("DialogQuit", active: false);
		DialogQuit dialog = go.AddComponent<DialogQuit>();
		// Each name must be a public field of DialogQuit, because GetField returns null for a
		// missing one and SetValue then throws. img1 sits at x = -2 and every other part at x = 0.
		foreach (string part in new[] { "rateButt", "bg1", "bg2", "frames", "no1", "no2", "yes1", "yes2", "img1", "img2" })
		{
			GameObject child = Make(part, part == "img1" ? -2 : 0, 0, go);
			typeof(DialogQuit).GetField(part).SetValue(dialog, child);
		}
		foreach (GameObject img in new[] { dialog.img1, dialog.img2 })
		{
			img.AddComponent<SpriteRenderer>();
			Box(img);
			img.AddComponent<AppInAppAdsZoneB>();
		}
		return dialog;
	}

	/// <summary>
	/// Lists the names of the active parts in fixed field order, separated by spaces; an offline
	/// dialog gives "bg2 no2 yes2".
	/// </summary>
	static string Shown(DialogQuit d)
	{
		string shown = "";
		foreach (GameObject g in new[] { d.rateButt, d.bg1, d.bg2, d.frames, d.no1, d.no2, d.yes1, d.yes2, d.img1, d.img2 })
			if (g.activeSelf) shown += g.name + " ";
		return shown.Trim();
	}

	[Fact]
	public void QuitDialogOfflineIsPlainAndItsButtonsWork()
	{
		DialogQuit dialog = null;
		Host.LoadScene(() => dialog = QuitDialog(false));
		Host.Frame();
		dialog.gameObject.SetActive(true);
		Assert.Equal("bg2 no2 yes2", Shown(dialog));

		// Time and audio are paused by hand to check that ContinueGame restores both, closes the
		// dialog and shows the banner.
		Time.timeScale = 0;
		AudioListener.pause = true;
		dialog.ContinueGame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.False(dialog.gameObject.activeSelf);
		Assert.EndsWith("banner shown: " + Banner, Output.Trim());

		dialog.MoreGame();
		dialog.OtherGame();
		Assert.Contains("OpenURL: market://details?id=com.GalbeNex.PregnantMotherHouseCleaning\nOpenURL: market://search?q=pub:Example+Studio", Output.Replace("\r", ""));

		dialog.gameObject.SetActive(true);
		Time.timeScale = 0;
		// Pressing the Yes button at (3,3) makes PressButtonInDialogQuit send "QuitGame" to the
		// dialog. The dialog prints Quit and sets timeScale back to 1 even though it was 0.
		GameObject yes = Make("Yes", 3, 3);
		Box(yes);
		PressButtonInDialogQuit button = yes.AddComponent<PressButtonInDialogQuit>();
		button.mess = "QuitGame";
		button.OJReceive = dialog.gameObject;
		Press(yes.transform.position);
		Assert.EndsWith("Quit", Output.Trim());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void QuitDialogOnlineShowsZoneBPromotions()
	{
		DialogQuit dialog = null;
		Host.LoadScene(() => dialog = QuitDialog(true));
		Host.Run(0.2f);
		dialog.gameObject.SetActive(true);
		// Online, the rate button, bg1, the frames, no1/yes1 and both promotions show, with img1
		// holding a sprite and img2 clickable.
		Assert.Equal("rateButt bg1 frames no1 yes1 img1 img2", Shown(dialog));
		Assert.NotNull(dialog.img1.GetComponent<SpriteRenderer>().sprite);
		Assert.True(dialog.img2.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void ZoneBWithNothingLoadedMakesTheOnlineDialogPlain()
	{
		DialogQuit dialog = null;
		Host.LoadScene(() => dialog = QuitDialog(false));
		// No zone B data is loaded here. With the connection marked up, ShowAds keeps the plain
		// parts and leaves both images active but with their colliders disabled.
		dialog.gameObject.SetActive(true);
		dialog.img1.SetActive(true);
		dialog.img2.SetActive(true);
		GameObject app = GameObject.Find("LoadAdsApp");
		app.GetComponent<TestConnect>().Connected = true;
		dialog.img1.GetComponent<AppInAppAdsZoneB>().ShowAds();
		Assert.Equal("bg2 no2 yes2 img1 img2", Shown(dialog));
		Assert.False(dialog.img1.GetComponent<BoxCollider2D>().enabled);

		// The ids come, but their image can't be had.
		dialog.gameObject.SetActive(false);
		app.AddComponent<LoadAdsInApp_ZoneB>().LinkServer = PromotionTests.ZoneBFile(image: false);
		Host.Run(0.2f);
		dialog.gameObject.SetActive(true);
		// Ids without an image still give the plain dialog, and no exception reaches Output.
		Assert.Equal("bg2 no2 yes2 img1 img2", Shown(dialog));
		Assert.DoesNotContain("Exception", Output);
	}

	[Fact]
	public void AdsKeepOneBannerAndOneInterstitialAndReloadAfterClosing()
	{
		// Two managers are made in the scene and a third after it, yet the static interstitial
		// stays the same object.
		Host.LoadScene(() => { Make("Ads1").AddComponent<MyAdsManager>(); Make("Ads2").AddComponent<MyAdsManager>(); });
		InterstitialAd first = MyAdsManager.interstitial;
		Make("Ads3").AddComponent<MyAdsManager>();
		Assert.Same(first, MyAdsManager.interstitial);
		Host.Frame();
		// Splitting gives one more piece than there are matches, so the result 3 means each of the
		// three managers hid the banner on its first frame.
		Assert.Equal(3, Output.Split("banner hidden: " + Banner).Length - 1);

		MyAdsManager.ShowBanner();
		Assert.EndsWith("banner shown: " + Banner, Output.Trim());
		MyAdsManager.ShowInterStitial();
		Assert.Contains("interstitial shown: ca-app-pub-0000000000000000/1111111111", Output);
		// Showing the interstitial swaps in a new one that is already loaded.
		Assert.NotSame(first, MyAdsManager.interstitial);
		Assert.True(MyAdsManager.interstitial.IsLoaded());
		MyAdsManager.ShowMoreGame();
		Assert.EndsWith("OpenURL: market://search?q=pub:Example+Studio", Output.Trim());
	}
}
