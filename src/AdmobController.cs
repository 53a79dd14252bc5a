using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobController : SingletonBehavior<AdmobController>
{
	// Constants
	private const string PAGEVIEW_UNIT = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	private const string PAGEVIEW_TESTDEVICE = "YOUR_TEST_DEVICE_ID";

    // Variables
	private InterstitialAd pageView;

	private void Start ()
	{
		LoadPageAd ();
	}

	private void LoadPageAd() {
		pageView = new InterstitialAd (PAGEVIEW_UNIT);
		// Called when an ad request has successfully loaded.
		pageView.AdLoaded += (object sender, EventArgs e) =>
		{
			print ("Page Ad Loaded");
		};
		// Called when an ad request failed to load.
		pageView.AdFailedToLoad += (object sender, AdFailedToLoadEventArgs e) =>
		{
			print (e.Message);
		};

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Add Device Ids of emulators which will have test ad on ads.
		request.TestDevices.Add(PAGEVIEW_TESTDEVICE);
		// Load the interstitial with the request.
		pageView.LoadAd(request);
	}

	public static void ShowPageAd(CommandDelegate delegateFunction) {
		// Shown only on device builds, when loaded, and on odd turn counts. Otherwise the callback
		// runs at once, so play continues either way.
		if(instance.pageView != null && Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor && instance.pageView.IsLoaded() && GlobalController.turnCount % 2 == 1) {
			// The callback waits until the ad closes. The closed ad is then destroyed and a fresh
			// InterstitialAd loaded, because an interstitial is shown only once.
			instance.pageView.AdClosed += (object sender, EventArgs e) => {
				instance.pageView.Destroy();
				instance.LoadPageAd();
				delegateFunction();
			};
			instance.pageView.Show();
		}
		else {
			MonoBehaviour.print("PageAd is not ready yet.");
			delegateFunction();
		}
	}
}
