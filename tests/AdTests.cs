using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdTests : Launch
{
	[Fact]
	public void MenuPrecachesEveryAdSlot()
	{
		Engine.LoadScene("Menu");
		Assert.True(AdMobStatic.InterstitialAds[0].IsLoaded() && AdMobStatic.InterstitialAds[1].IsLoaded());
		Assert.True(AdMobStatic.BannerViews[0].IsLoaded());
	}

	[Fact]
	public void BannerShowsInTheMenuAndHidesWhenItCloses()
	{
		Engine.LoadScene("Menu");
		Engine.Step();
		Assert.Equal("banner shown: menu-banner", LastBannerLine());
		Engine.Click("Scripts", "PushPlayButton");
		Engine.Run(0.3f);
		Assert.Equal(1, Count("scene: Game"));
		Assert.Equal("banner hidden: menu-banner", LastBannerLine());
	}

	string LastBannerLine()
	{
		return Output.Split('\n').Last(Line => Line.StartsWith("banner"));
	}

	[Fact]
	public void InterstitialsShowAtStartAndByNumberAndRequestTheNextAd()
	{
		Engine.LoadScene("Menu");
		InterstitialAd Cached = AdMobStatic.InterstitialAds[0];
		Engine.Step();
		Assert.Equal(1, Count("interstitial shown: menu-interstitial"));
		Assert.NotSame(Cached, AdMobStatic.InterstitialAds[0]);
		Engine.Click("Scripts", "PushPlayButton");
		Engine.Run(0.3f);
		AdMobStatic.ShowInterstitial(1);
		Assert.Equal(1, Count("interstitial shown: game-over-interstitial"));
	}

	// x: the call showed an ad. The Game scene loaded first has nothing cached, so the first call
	// of the session only requests one.
	[Theory]
	[InlineData(-1, "-x---")]
	[InlineData(0, "-xxxx")]
	[InlineData(3, "-x--x--x")]
	public void InterstitialShowsByItsRepeat(int Repeat, string Shows)
	{
		Engine.LoadScene("Game");
		GameObject.Find("AdMobSetup").GetComponent<AdMobSetup>().Interstitials[1].Repeat = Repeat;
		string Seen = string.Empty;
		foreach (char Call in Shows)
		{
			int Before = Count("interstitial shown");
			AdMobStatic.ShowInterstitial(1);
			Seen += Count("interstitial shown") > Before ? "x" : "-";
		}
		Assert.Equal(Shows, Seen);
	}

	// The object is disabled and enabled again in its scene: it stays reachable by number.
	[Fact]
	public void InterstitialStaysReachableAfterItsObjectIsEnabledAgain()
	{
		ToGame();
		GameObject Interstitial = GameObject.Find("Interstitial");
		Interstitial.SetActive(false);
		Interstitial.SetActive(true);
		AdMobStatic.ShowInterstitial(1);
		Assert.Equal(1, Count("interstitial shown: game-over-interstitial"));
	}

	// A show-once slot that is due while its ad is still loading shows once the ad has loaded.
	[Fact]
	public void ShowOnceInterstitialWaitsForItsAdToLoad()
	{
		Engine.LoadScene("Game");
		GameObject.Find("AdMobSetup").GetComponent<AdMobSetup>().Interstitials[1].Repeat = -1;
		AdMobStatic.ShowInterstitial(1);
		AdMobStatic.InterstitialAds[1] = new InterstitialAd("game-over-interstitial");
		AdMobStatic.ShowInterstitial(1);
		Assert.Equal(0, Count("interstitial shown"));
		AdMobStatic.InterstitialAds[1].LoadAd(AdMobStatic.createAdRequest());
		AdMobStatic.ShowInterstitial(1);
		Assert.Equal(1, Count("interstitial shown: game-over-interstitial"));
	}
}
