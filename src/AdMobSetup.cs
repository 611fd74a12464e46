/*
 * Inspector configuration for ads: a master switch, plus interstitial and banner entries with
 * per-platform strings that the other ad components copy from.
 */
using UnityEngine;
using GoogleMobileAds.Api;

internal class AdMobSetup : MonoBehaviour
{
	public bool AdMobEnabled;
	public CachedInterstitial[] Interstitials;
	public CachedBanner[] Banners;
}

[System.Serializable]
public class CachedInterstitial
{
	public bool Precache = true;
	public string AndroidInterstitial = string.Empty;
	public string iOSInterstitial = string.Empty;
	/// <summary>
	/// Copied into AdMobStatic.InterstitialShowFrequences at the same index as this entry.
	/// </summary>
	public int Repeat;
}

[System.Serializable]
public class CachedBanner
{
	public bool Precache = true;
	public string AndroidBanner = string.Empty;
	public string iOSBanner = string.Empty;
	public AdPosition BannerPosition;
	public BannerSizes AdSize;
}
