/*
 * On wake, and only when the setup component has ads enabled, this copies the configured banner
 * and interstitial lists into the shared AdMobStatic state. It then requests every entry marked
 * Precache, banners first. The shared arrays are sized only when still null, so later instances
 * reuse them.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobCacheHere : MonoBehaviour 
{
	[HideInInspector]
	public GameObject SETUP;	
	
	private int InterstitialCount;
	private int BannersCount;
	
	void Awake()
	{
		if(SETUP.GetComponent<AdMobSetup>().AdMobEnabled == true)
		{
			ReadSetup();
			CacheBanners();
			CacheInterstitials();
		}
	}
	
	void ReadSetup()
	{
		AdMobStatic.Banners = SETUP.GetComponent<AdMobSetup>().Banners;
		AdMobStatic.Interstitials = SETUP.GetComponent<AdMobSetup>().Interstitials;
	}
	
	void CacheInterstitials()
	{
		if(AdMobStatic.InterstitialAds == null)
		{
			// Both arrays use the same positions as Interstitials, so the ad and show frequency
			// for entry 2 sit at index 2.
			AdMobStatic.InterstitialAds = new InterstitialAd[AdMobStatic.Interstitials.Length];
			AdMobStatic.InterstitialShowFrequences = new int[AdMobStatic.Interstitials.Length];
		}
		
		int Value = 0;
		
		foreach(CachedInterstitial IT in AdMobStatic.Interstitials)
		{
			AdMobStatic.InterstitialShowFrequences[Value] = AdMobStatic.Interstitials[Value].Repeat;
			
			if(IT.Precache == true)
			{
				AdMobStatic.RequestInterstitial(Value);
			}
			Value++;
		}
	}
	
	void CacheBanners()
	{
		if(AdMobStatic.BannerViews == null)
		{
			AdMobStatic.BannerViews = new BannerView[AdMobStatic.Banners.Length];
		}
		
		int Value = 0;

		foreach(CachedBanner BN in AdMobStatic.Banners)
		{
			if(BN.Precache == true)
			{
				AdMobStatic.RequestBanner(Value);
			}
			Value++;
		}
	}
}
