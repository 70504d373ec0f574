// Stand-in for Google Mobile Ads (AdMob, GoogleMobileAds.Api): no ad network here and nothing is drawn. A load
// raises AdLoaded and an interstitial's Show raises AdOpened, AdClosing and AdClosed; as from the real SDK they arrive on a later
// frame (through AdEvents, a MonoBehaviour on a DontDestroyOnLoad object), after the caller has subscribed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition
	{
		Bottom = 1
	}

	// What banners and interstitials share: the events Admob subscribes to, and loading.
	public abstract class AdBase
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<EventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		protected string adUnitId;
		protected bool loaded;

		public void LoadAd(AdRequest request)
		{
			Debug.Log("AdMob: load " + GetType().Name + " " + adUnitId);
			AdEvents.Later(() =>
			{
				loaded = true;
				Raise(AdLoaded);
			});
		}

		public void Destroy()
		{
			loaded = false;
		}

		protected void RaiseShown()
		{
			Raise(AdOpened);
			Raise(AdClosing);
			Raise(AdClosed);
		}

		void Raise(EventHandler<EventArgs> handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}

	public class InterstitialAd : AdBase
	{
		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Debug.Log("AdMob: show interstitial " + adUnitId);
			AdEvents.Later(RaiseShown);
		}
	}

	public class BannerView : AdBase
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void Show()
		{
			Debug.Log("AdMob: show banner " + adUnitId);
		}

		public void Hide()
		{
		}
	}

	class AdEvents : MonoBehaviour
	{
		static AdEvents runner;
		static readonly Queue<Action> pending = new Queue<Action>();

		public static void Later(Action action)
		{
			if (runner == null)
			{
				GameObject go = new GameObject("GoogleMobileAds");
				DontDestroyOnLoad(go);
				runner = go.AddComponent<AdEvents>();
			}
			pending.Enqueue(action);
		}

		void Update()
		{
			for (int n = pending.Count; n > 0; n--)
				pending.Dequeue()();
		}

		void OnDestroy()
		{
			pending.Clear();
		}
	}
}
