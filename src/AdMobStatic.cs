/*
 * Holds the process-wide ad state that the interstitial and banner code shares, and builds the
 * load requests. The arrays are indexed by slot number and must be sized before any Request call.
 * RequestInterstitial and RequestBanner replace a slot's ad object with a newly loading one.
 * ShowInterstitial forwards to whichever registered scene object owns that number.
 */
using UnityEngine;
using System.Collections.Generic;
using GoogleMobileAds.Api;

/// <summary>
/// Статические переменные
/// </summary>
public class AdMobStatic : MonoBehaviour {

		public static CachedInterstitial[] Interstitials;
		public static CachedBanner[] Banners;
		public static GoogleMobileAds.Api.InterstitialAd[] InterstitialAds;
		public static GoogleMobileAds.Api.BannerView[] BannerViews;
		public static int[] InterstitialShowFrequences;
		/// <summary>
		/// хранит в себе объекты Interstitials
		/// </summary>
		public static Dictionary <int, GameObject> CurrentInterstitials = new Dictionary <int, GameObject>();
		
		/// <summary>
		/// Посылает запрос на загрузку объявления
		/// </summary>
		public static void RequestInterstitial(int InterstitialNumber){
				
				// Only the Android unit ID is read, whatever the build platform.
				string AndroidInterstitial = Interstitials[InterstitialNumber].AndroidInterstitial;
				
				InterstitialAds[InterstitialNumber] = new InterstitialAd(AndroidInterstitial);
				InterstitialAds[InterstitialNumber].LoadAd (createAdRequest ());
		}
		
		/// <summary>
		/// Посылает запрос на загрузку баннера
		/// </summary>
		public static void RequestBanner(int BannerNumber){
				
				string AndroidBanner = Banners[BannerNumber].AndroidBanner;
				
				AdSize CurrentAdSize = AdSize.Banner;
				
				// AdSize.Banner stays the default when the setting is neither BannerAd nor
				// SmartBanner.
				if (Banners[BannerNumber].AdSize == BannerSizes.BannerAd)
				{
						CurrentAdSize = AdSize.Banner;
				}
				if (Banners[BannerNumber].AdSize == BannerSizes.SmartBanner)
				{
						CurrentAdSize = AdSize.SmartBanner;
				}
				
				BannerViews[BannerNumber] = new BannerView(AndroidBanner, CurrentAdSize, Banners[BannerNumber].BannerPosition);
				BannerViews[BannerNumber].LoadAd (createAdRequest ());
				// The banner is hidden right after loading starts, so it stays off screen until
				// something shows it.
				BannerViews[BannerNumber].Hide();
		}

		/// <summary>
		/// Every request carries the keyword "game" and is not tagged as child-directed.
		/// </summary>
		public static AdRequest createAdRequest () {
				return new AdRequest.Builder ()
						.AddKeyword ("game")
						.TagForChildDirectedTreatment(false)
						.Build ();
		}
		
		/// <summary>
		/// Показывает запрошенный объект рекламы
		/// </summary>
		 public static void ShowInterstitial(int InterstitialNumber){
				// Does nothing when no enabled object is registered under that number.
				if (CurrentInterstitials.ContainsKey (InterstitialNumber)) {
						CurrentInterstitials [InterstitialNumber].GetComponent <AdMobShowInterstitial> ().ShowInterstitial ();
				}
		}
}
