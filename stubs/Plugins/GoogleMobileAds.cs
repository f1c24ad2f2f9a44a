// Stand-in for the Google Mobile Ads (AdMob) plugin's classes that the game uses: no ad network here.
// Each ad prints what it does; an interstitial or rewarded video is loaded on a later frame, and a
// shown rewarded video pays its reward through OnAdRewarded, then closes.
using System;
using System.Collections;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class Reward : EventArgs {
		public double Amount { get; set; }
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}

	public class BannerView {
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			Console.WriteLine("Banner loaded: " + adUnitId);
		}

		public void Hide() {
			Console.WriteLine("Banner hidden: " + adUnitId);
		}

		public void Destroy() {
			Console.WriteLine("Banner destroyed: " + adUnitId);
		}
	}

	public class InterstitialAd {
		readonly string adUnitId;

		public event EventHandler<EventArgs> OnAdLoaded;

		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			Console.WriteLine("Interstitial loading: " + adUnitId);
			AdEvents.NextFrame(() => OnAdLoaded?.Invoke(this, EventArgs.Empty));
		}

		public void Show() {
			Console.WriteLine("Interstitial shown: " + adUnitId);
		}
	}

	public class RewardBasedVideoAd {
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

		bool loaded;

		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd(AdRequest request, string adUnitId) {
			Console.WriteLine("Rewarded video loading: " + adUnitId);
			AdEvents.NextFrame(() => loaded = true);
		}

		public bool IsLoaded() {
			return loaded;
		}

		/// <summary>The video is watched to the end and pays the reward set for the ad unit.</summary>
		public void Show() {
			loaded = false;
			Console.WriteLine("Rewarded video shown");
			OnAdRewarded?.Invoke(this, new Reward { Amount = 10 });
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>Raises an ad's event on a later frame, as the plugin's event executor does.</summary>
	class AdEvents : MonoBehaviour {
		internal static void NextFrame(Action raise) {
			AdEvents events = new GameObject("AdEvents").AddComponent<AdEvents>();
			events.StartCoroutine(events.Raise(raise));
		}

		IEnumerator Raise(Action raise) {
			yield return null;
			raise();
			Destroy(gameObject);
		}
	}
}
