/*
 * Keeps one banner and one interstitial in static fields shared by every instance, so other
 * scripts use the static show and hide methods without a reference. Awake builds and loads both
 * only when no banner exists yet, so later instances return early. Each closed interstitial is
 * replaced by a new, freshly loaded one, ready for the next ShowInterStitial.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour {
	
	static  private string BANNERID = "ca-app-pub-0000000000000000/0000000000";
	static private string INTERSTITIALID = "ca-app-pub-0000000000000000/1111111111";
	public static string myURL ="market://search?q=pub:Example+Studio";
	static BannerView bannerView;
	static AdRequest request;
	static public InterstitialAd interstitial;
	public static int GetNumAdsShow(){ return numAdsShow;}
	
	static int  numAdsShow;

	public static bool firstPlay;

	public static void ShowMoreGame(){ // Show More Game Button Onclick
		Application.OpenURL(myURL);
	}

	static bool created;

	void Awake(){
		if(bannerView!=null){
			return;
		}

		bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
		request = new AdRequest.Builder()
			.Build();
		
		
		
		bannerView.LoadAd(request);
		
		interstitial = new  InterstitialAd(INTERSTITIALID);
		
		// Register for ad events.
		interstitial.OnAdClosed += HandleInterstitialClosed;
		// Load an interstitial ad.
		 
		AdRequest request1 = new AdRequest.Builder()
			.Build();
		interstitial.LoadAd(request1);
	}

	void Start () {
		 // Hides the banner that Awake asked to load, so it stays hidden until ShowBanner is
		 // called.
		 HideBanner();

	}
	
	void NextScreen(){
		Application.LoadLevel("Home");
	}
	
	
	// Update is called once per frame
	void Update () {
		
		
	}
	public static void ShowBanner(){
		// In the editor the banner calls are skipped.
		if(Application.isEditor) return;
		bannerView.Show();
	}
	
	static public void HideBanner(){
		if(Application.isEditor) return;
		bannerView.Hide();
	}
	
	public static void ShowInterStitial(){ // show Quang cao to man hinh
		if(Application.isEditor) return;
		// Shows only when fewer than 4 shows are counted and the ad has finished loading;
		// otherwise nothing happens and no new load starts.
		if(numAdsShow<4)
		if(interstitial.IsLoaded()){
			interstitial.Show();
			numAdsShow++;
		}
	}
	
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		interstitial.Destroy();
		// Create an interstitial.
		interstitial = new  InterstitialAd(INTERSTITIALID);
		
		// Register for ad events.
		interstitial.OnAdClosed += HandleInterstitialClosed;
		// Load an interstitial ad.
		 
		AdRequest request1 = new AdRequest.Builder()
			.Build();
		interstitial.LoadAd(request1);
		
		 
		print("close called");
	}

	void OnDestroy(){
		if(Application.isEditor) return;
	}
}
