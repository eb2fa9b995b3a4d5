// Stand-in for the AdMob plugin (GoogleMobileAds.Api): ads that load, show and hide by printing a line.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class BannerView
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }

		/// <summary>A loaded banner shows at once.</summary>
		public void LoadAd(AdRequest request) { Console.WriteLine("[ads] banner loaded, shown at " + position.ToString().ToLowerInvariant()); }
		public void Hide() { Console.WriteLine("[ads] banner hidden"); }
		public void Destroy() { Console.WriteLine("[ads] banner destroyed"); }
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		/// <summary>
		/// In this stub the ad loads at once. The real plugin loads it over the network, and
		/// IsLoaded turns true only when the ad arrives.
		/// </summary>
		public void LoadAd(AdRequest request) { loaded = true; Console.WriteLine("[ads] interstitial loaded"); }
		public bool IsLoaded() { return loaded; }

		/// <summary>Shows once; a new one must be loaded for the next show.</summary>
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("[ads] interstitial shown");
		}

		public void Destroy() { loaded = false; }
	}

	public class RewardBasedVideoAd
	{
		static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();
		bool loaded;

		RewardBasedVideoAd() { }

		public static RewardBasedVideoAd Instance { get { return instance; } }

		public void LoadAd(AdRequest request, string adUnitId) { loaded = true; Console.WriteLine("[ads] rewarded video loaded"); }
		public bool IsLoaded() { return loaded; }
	}

	public class NativeExpressAdView
	{
		public void Hide() { Console.WriteLine("[ads] native ad hidden"); }
	}
}
