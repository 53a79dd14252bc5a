// Stand-in for the Google Mobile Ads SDK: no network; an ad loads at once, and the viewer closes it as soon as it is shown.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {
	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	public class AdRequest {
		public List<string> TestDevices = new List<string>();

		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd {
		private string adUnitId;
		private bool loaded;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
			if(AdLoaded != null)
				AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			Console.WriteLine("Interstitial ad shown: " + adUnitId);
			loaded = false;
			if(AdClosed != null)
				AdClosed(this, EventArgs.Empty);
		}

		public void Destroy() {
			Console.WriteLine("Interstitial ad destroyed: " + adUnitId);
			loaded = false;
			AdLoaded = null;
			AdFailedToLoad = null;
			AdClosed = null;
		}
	}
}
