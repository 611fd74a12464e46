/*
 * Runs the menu's promotion panel against a local HTTP server that each test starts and names in
 * PROMO_SERVER, and checks which campaign shows, the per-campaign PlayerPrefs that limit showing,
 * and the report lines printed.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromoTests : Launch
{
	readonly HttpListener Server;

	// The stand-in promo server on a free loopback port.
	public PromoTests()
	{
		// Port 0 lets the system pick a free loopback port, which is read and then released for
		// the server.
		TcpListener Free = new TcpListener(IPAddress.Loopback, 0);
		Free.Start();
		int Port = ((IPEndPoint)Free.LocalEndpoint).Port;
		Free.Stop();
		Server = PromoServer.Start(Port);
		// The base constructor has already relaunched with an unreachable address; this one
		// replaces it before any scene loads.
		Environment.SetEnvironmentVariable("PROMO_SERVER", "http://127.0.0.1:" + Port);
	}

	public override void Dispose()
	{
		Server.Close();
		base.Dispose();
	}

	[Fact]
	public void MenuShowsTheFirstCampaignAndReportsTheLaunchTheShowAndTheClick()
	{
		Engine.LoadScene("Menu");
		Engine.Run(0.1f);
		Assert.True(Shown("PromoPanel"));
		Assert.Equal("Frog Jumper", TextOf("AppNameText"));
		Assert.Equal("Help the frog cross the river!", TextOf("PromoText"));
		Assert.Equal("Play", TextOf("ButtonText"));
		Assert.Equal("icon.png", GameObject.Find("Icon").GetComponent<Image>().sprite.name);
		Assert.Equal(1, Count("report: AppLaunch bundle=com.selretor.wolfonfarm campaign= language=English platform=Android"));
		Assert.Equal(1, Count("report: Show bundle=com.selretor.wolfonfarm campaign=frog-2026"));
		Engine.Click("CrossPromo", "OpenPromoUrl");
		Assert.False(Shown("PromoPanel"));
		Assert.Equal(1, Count("report: Click bundle=com.selretor.wolfonfarm campaign=frog-2026"));
		Assert.Equal(1, Count("open url: market://details?id=com.example.frogjumper"));
	}

	[Fact]
	public void CampaignsShownTodayOrShowCountTimesAreSkippedAndALaunchShowsOnlyOne()
	{
		// The first campaign, shown 23 hours ago, is skipped for the second; loading the menu
		// again in the same launch shows none, with one launch and one show reported.
		PlayerPrefs.SetString("frog-2026_time", DateTime.Now.AddHours(-23).ToString("O"));
		Engine.LoadScene("Menu");
		Engine.Run(0.1f);
		Assert.Equal("Night Chess", TextOf("AppNameText"));
		Engine.LoadScene("Menu");
		Engine.Run(0.1f);
		Assert.False(Shown("PromoPanel"));
		Assert.Equal(1, Count("report: Show"));
		Assert.Equal(1, Count("report: AppLaunch"));

		// At 24 hours the first campaign is due again, but 3 recorded shows keep it away while 2
		// let it show.
		PlayerPrefs.SetString("frog-2026_time", DateTime.Now.AddHours(-24).ToString("O"));
		PlayerPrefs.SetInt("frog-2026_shows", 3);
		Relaunch();
		Engine.LoadScene("Menu");
		Engine.Run(0.1f);
		Assert.False(Shown("PromoPanel"));
		PlayerPrefs.SetInt("frog-2026_shows", 2);
		Relaunch();
		Engine.LoadScene("Menu");
		Engine.Run(0.1f);
		Assert.Equal("Frog Jumper", TextOf("AppNameText"));
	}

	[Fact]
	public void WithTheServerUnreachableTheMenuGoesOnWithoutAPromo()
	{
		// With the server closed the menu shows no panel and play still loads the game.
		Server.Close();
		Engine.LoadScene("Menu");
		Engine.Run(0.5f);
		Assert.False(Shown("PromoPanel"));
		Engine.Click("Scripts", "PushPlayButton");
		Engine.Run(0.3f);
		Assert.Equal(1, Count("scene: Game"));
	}
}
