using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The game's AdMob ads: a bottom banner while playing or reading a card, an interstitial at game
/// over and a rewarded video kept loaded. Unit ids are set in the inspector.
/// </summary>
public class AdmobAds : MonoBehaviour 
{
	public static AdmobAds instance;

	[Header("Ad Unit Ids")]
	public string bannerId = "test-banner-id";
	public string interstitialId = "test-interstitial-id";
	public string rewardedVideoId = "test-rewarded-video-id";

	[Space]
	public BannerView bannerView;
	public NativeExpressAdView nativeExpressAdViewSmall;

	InterstitialAd interstitial;

	void Awake () 
	{
		instance = this;
	}

	/// <summary>
	/// A new banner at the bottom each time; the one before is destroyed so they never stack.
	/// </summary>
	public void RequestBanner()
	{
		if (bannerView != null) 
		{
			bannerView.Destroy ();
		}

		bannerView = new BannerView (bannerId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	/// <summary>
	/// Safe to call when no banner was requested (Events calls it on going home).
	/// </summary>
	public void HideBanner()
	{
		if (bannerView != null) 
		{
			bannerView.Hide ();
		}
	}

	public void RequestInterstitial()
	{
		if (interstitial != null) 
		{
			interstitial.Destroy ();
		}

		interstitial = new InterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	/// <summary>
	/// Shows the loaded interstitial; it is used up, and ReloadAds loads the next one.
	/// </summary>
	public void ShowInterstitial()
	{
		if (interstitial != null && interstitial.IsLoaded ()) 
		{
			interstitial.Show ();
		} 
		else 
		{
			Debug.Log ("Interstitial is not ready yet");
		}
	}

	/// <summary>
	/// Called on every start of play; loads only when no video is waiting already.
	/// </summary>
	public void RequestRewardBasedVideo()
	{
		if (!RewardBasedVideoAd.Instance.IsLoaded ()) 
		{
			RewardBasedVideoAd.Instance.LoadAd (new AdRequest.Builder ().Build (), rewardedVideoId);
		}
	}

	/// <summary>
	/// After a game: a fresh interstitial, and a rewarded video unless one is waiting.
	/// </summary>
	public void ReloadAds()
	{
		RequestInterstitial ();
		RequestRewardBasedVideo ();
	}

	public void HideNativeSmall()
	{
		if (nativeExpressAdViewSmall != null) 
		{
			nativeExpressAdViewSmall.Hide ();
		}
	}
}
