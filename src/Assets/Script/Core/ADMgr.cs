/*
 * Routes ad requests and displays to an ad backend chosen for each ad kind by the static type
 * fields, with GDT also serving FwAds. InAds runs the setup: it attaches the Admob component when
 * any kind uses Admob, preloads ads, then hides the banner. Later calls switch on the same fields,
 * each gated by a ParamDefs flag.
 */
using UnityEngine;

public class ADMgr 
{
	public static AdType BannerType;
	public static AdType InterstitialType;
	public static AdType SplashType;
	/// <summary>
	/// Only the video type is given a starting value; the other three start at the enum's zero
	/// value.
	/// </summary>
	public static AdType VedioType=AdType.Admob;

	
	public static void InAds()
	{
		if (BannerType==AdType.Admob||InterstitialType==AdType.Admob||VedioType==AdType.Admob)
		{
			Launcher.launcherObj.AddComponent<Admob>();
		}

		if (ParamDefs.CanShowAd)
		{
			if (BannerType==AdType.GDT|| BannerType == AdType.FwAds)
			{
				GDT.RequestBanner();
			}
			else if (BannerType == AdType.Admob)
			{
				Admob.RequestBanner();
			}

			if (InterstitialType==AdType.GDT||InterstitialType == AdType.FwAds)
			{
				GDT.RequestInterstitial();
			}
			else if (InterstitialType == AdType.Admob)
			{
				Admob.RequestInterstitial();
			}
		}

		// Unlike banner and interstitial, video preloading is not gated by ParamDefs.CanShowAd.
		if (VedioType==AdType.Admob)
		{
			Admob.RequestVedioInterstitial();
		}else if (VedioType == AdType.UnityAds)
		{
			MyUnityAds.RequestVedioAd();
		}
		// The banner starts hidden after setup; callers show it with SetBannerState(true).
		SetBannerState(false);
	}

	public static void ShowInterstitialAd()
	{
		if (ParamDefs.CanShowAd)
		{
			if (InterstitialType == AdType.GDT|| InterstitialType == AdType.FwAds)
			{
				GDT.ShowInterstitial();
			}
			else if (InterstitialType == AdType.Admob)
			{
				Admob.ShowInterstitialAd();
			}
		}
	}

	public static void ShowVedioInterstitialAd()
	{
		if (ParamDefs.CanShowVedioAd)
		{
			if (VedioType==AdType.Admob)
			{
				Admob.ShowVedioInterstitialAd();
			}else if (VedioType == AdType.UnityAds)
			{
				MyUnityAds.ShowVedioInterstitialAd();
			}
			else if(VedioType == AdType.GDT)
			{
				// GDT video has no matching preload in InAds.
				GDT.ShowVedioInterstitialAd();
			}
		}
	}

	public static void ShowFailInterstitialAd()
	{
		ShowInterstitialAd();
	}

	public static void ShowAppWall()
	{
		if (ParamDefs.CanShowAppWallAd)
		{
			GDT.ShowAppWall();
		}
	}

	public static void ShowGridWall()
	{
		if (ParamDefs.CanShowGridWallAd)
		{
			GDT.ShowGridAppWall();
		}
	}

    public static void SetBannerState(bool state)
	{
		if (BannerType == AdType.GDT || BannerType == AdType.FwAds)
		{
			GDT.SetBannerState(state);
		}
		else if (BannerType == AdType.Admob)
		{
			Admob.SetBannerState(state);
		}
	}

	public static void RemoveAd()
	{
		// The video type is not checked here, so a GDT video setup alone does not call
		// GDT.RemoveAd.
		if (BannerType == AdType.GDT|| InterstitialType == AdType.GDT||InterstitialType == AdType.FwAds|| BannerType == AdType.FwAds)
		{
			GDT.RemoveAd();
		}
		if (BannerType == AdType.Admob || InterstitialType == AdType.Admob||VedioType==AdType.Admob)
		{
			Admob.RemoveAd();
		}
	}

	public static void ShowSplashAD()
	{
		if (ParamDefs.CanShowSplashAd)
		{
			// Splash works only for GDT and FwAds; any other SplashType does nothing.
			if (SplashType == AdType.GDT || SplashType == AdType.FwAds)
			{
				GDT.ShowSplashAD();
			}
		}
	}
}
