/*
 * Plain stand-in for the Google Mobile Ads SDK (not the SDK, and no ad service): a request "loads"
 * the ad at once, and a show or a hide prints one line on standard output naming the ad unit.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
	// What an interstitial and a banner share: the unit and its loading.
	public abstract class AdClient
	{
		protected readonly string UnitId;
		bool Loaded;

		protected AdClient(string adUnitId)
		{
			UnitId = adUnitId;
		}

		public void LoadAd(Api.AdRequest request)
		{
			Loaded = true;
		}

		public bool IsLoaded()
		{
			return Loaded;
		}

		protected void Print(string What)
		{
			Console.WriteLine(What + ": " + UnitId);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddKeyword(string keyword)
			{
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd : AdClient
	{
		public InterstitialAd(string adUnitId) : base(adUnitId)
		{
		}

		public void Show()
		{
			Print("interstitial shown");
		}
	}

	public class BannerView : AdClient
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId)
		{
		}

		public void Show()
		{
			Print("banner shown");
		}

		public void Hide()
		{
			Print("banner hidden");
		}
	}
}
