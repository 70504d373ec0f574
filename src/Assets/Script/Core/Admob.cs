/*
 * Wraps Google Mobile Ads in static calls for a bottom banner, a plain interstitial, and a video
 * interstitial backed by a second interstitial. Each Request method builds a new ad object, loads
 * it with an empty request, and binds handlers on the single live component, so an Admob component
 * must have run Awake before any Request call. Show methods display an ad only if it has loaded,
 * then request a replacement. Closing the video or backup ad dispatches EventShowedVedio; the
 * other handlers only log.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class Admob : MonoBehaviour
{
	private static BannerView bannerView = null;
	private static InterstitialAd interstitial;
	private static InterstitialAd beiyongInterstitial;
	private static InterstitialAd vedioInterstitial;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy; the listener setters dereference it when binding
	/// handlers.
	/// </summary>
	private static Admob mInstance;
	void Awake()
	{
		mInstance = this;
	}
	void OnDestroy()
	{
		mInstance = null;
	}
	#region requestbanner

	//创建广告条
	public static void RequestBanner()
	{
	
		string adUnitId = "xxxxxxxxxxxxxxx";
		

		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
		SetBannerCommonListener(bannerView);
		// The banner starts hidden while it loads; only SetBannerState(true) makes it visible.
		bannerView.Hide();
	}
	#endregion

	#region  插屏
	//插屏广告
	public static void RequestInterstitial()
	{

		string adUnitId = "xxxxxxxxxxxxxxx";
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		SetInterstitialCommonListener(interstitial);

	}

	public static void RequestBeiYongInterstitial()
	{
		string adUnitId = "xxxxxxxxxxxxxxx";
		beiyongInterstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		beiyongInterstitial.LoadAd(request);
		// The backup ad uses the video listener set, so closing it raises the same watched-video
		// event as the main video ad.
		SetVedioCommonListener(beiyongInterstitial);
	}

	public static void RequestVedioInterstitial()
	{

		string adUnitId = "xxxxxxxxxxxxxxx";
		vedioInterstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		vedioInterstitial.LoadAd(request);
		SetVedioCommonListener(vedioInterstitial);
		// Every video request also replaces the backup, so both slots reload together.
		RequestBeiYongInterstitial();
	}
	#endregion


	private static void SetBannerCommonListener(BannerView bn)
	{
		bn.AdLoaded += mInstance.HandleAdLoaded;
		bn.AdFailedToLoad += mInstance.HandleAdFailedToLoad;
		bn.AdOpened += mInstance.HandleAdOpened;
		bn.AdClosing += mInstance.HandleAdClosing;
		bn.AdClosed += mInstance.HandleAdClosed;
		bn.AdLeftApplication += mInstance.HandleAdLeftApplication;
	}

	private static void SetInterstitialCommonListener(InterstitialAd iad)
	{
		iad.AdLoaded += mInstance.HandleAdLoaded;
		iad.AdFailedToLoad += mInstance.HandleAdFailedToLoad;
		iad.AdOpened += mInstance.HandleAdOpened;
		iad.AdClosing += mInstance.HandleAdClosing;
		iad.AdClosed += mInstance.HandleAdClosed;
		iad.AdLeftApplication += mInstance.HandleAdLeftApplication;
	}

	/// <summary>
	/// Differs from the interstitial set only in the opened and closed handlers.
	/// </summary>
	private static void SetVedioCommonListener(InterstitialAd iad)
	{
		iad.AdLoaded += mInstance.HandleAdLoaded;
		iad.AdFailedToLoad += mInstance.HandleAdFailedToLoad;
		iad.AdOpened += mInstance.HandleVedioAdOpened;
		iad.AdClosing += mInstance.HandleAdClosing;
		iad.AdClosed += mInstance.HandleVedioAdClosed;
		iad.AdLeftApplication += mInstance.HandleAdLeftApplication;
	}


	#region Banner callback handlers

	private void HandleAdLoaded(object sender, EventArgs args)
	{
		Debug.Log("HandleAdLoaded event received.");
	}

	private void HandleAdFailedToLoad(object sender, EventArgs args)
	{
		Debug.Log("HandleAdFailedToLoad event received.");
	}

	private void HandleAdOpened(object sender, EventArgs args)
	{
		Debug.Log("HandleAdOpened event received.");
	}

	private void HandleVedioAdOpened(object sender, EventArgs args)
	{
		Debug.Log("HandleVedioAdOpened event received.");
	}
	#endregion

	private void HandleAdClosing(object sender, EventArgs args)
	{
		Debug.Log("HandleAdClosing event received." + args.ToString());
	}

	private void HandleAdClosed(object sender, EventArgs args)
	{
		Debug.Log("HandleAdClosed event received." + args.ToString());
	}

	private void HandleVedioAdClosed(object sender, EventArgs args)
	{
		Debug.Log("HandleVedioAdClosed event received." + args.ToString());
		// Raised on any close of the video or backup ad; no completion check is made here.
		EventListener.Instance.DispatchEvent(EventDefine.EventShowedVedio);
	}

	private void HandleAdLeftApplication(object sender, EventArgs args)
	{
		Debug.Log("AdLeftApplication event received.");
	}

	private static void ShowBeiyongInterstitialAd()
	{
		if (beiyongInterstitial != null)
		{
			if (beiyongInterstitial.IsLoaded())
				beiyongInterstitial.Show();
			RequestBeiYongInterstitial();
		}
	}

	public static void ShowInterstitialAd()
	{
		if (interstitial != null)
		{
			if (interstitial.IsLoaded())
				interstitial.Show();
			// Requested even when nothing was shown, so an ad still loading is replaced by a fresh
			// load.
			RequestInterstitial();
		}
	}

	public static void ShowVedioInterstitialAd()
	{
		// Prefers the video ad, falls back to the backup, and pauses the game only when one of
		// them is shown. Both slots are then requested again, so after a backup is shown it is
		// requested twice.
		if (vedioInterstitial != null)
		{
			if (vedioInterstitial.IsLoaded())
			{
				vedioInterstitial.Show();
				StaticFuns.PauseGame();
			}
			else if (beiyongInterstitial.IsLoaded())
			{
				ShowBeiyongInterstitialAd();
				StaticFuns.PauseGame();
			}
			RequestVedioInterstitial();
		}

	}


	public static void SetBannerState(bool state)
	{
		if (bannerView != null)
		{
			if (state)
				bannerView.Show();
			else
				bannerView.Hide();
		}
	}

	/// <summary>
	/// Only the banner and plain interstitial are destroyed; after this SetBannerState and
	/// ShowInterstitialAd do nothing until requested again.
	/// </summary>
	public static void RemoveAd()
	{
		if (bannerView != null)
		{
			bannerView.Destroy();
		}
		if (interstitial != null)
		{
			interstitial.Destroy();
		}

		bannerView = null;
		interstitial = null;
	}
}
