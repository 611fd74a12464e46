/*
 * Checks the Splash and Menu scenes and the static helpers behind them: launch counting and the
 * rate prompt, language from the current culture, saved high scores, the play button's delay, the
 * quit prompt and the store links. Each test sets the culture or PlayerPrefs before loading a
 * scene, reads the result through active objects, PlayerPrefs and printed lines, and starts from
 * the fresh state Launch gives it.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests : Launch
{
	[Fact]
	public void SplashCountsTheLaunchShowsTheSystemLanguageAndLoadsTheMenu()
	{
		// Splash raises the launch count from 4 to 5, picks Russian from ru-RU and shows its RU
		// picture, then loads Menu between 3.4 and 3.6 seconds in.
		CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("ru-RU");
		PlayerPrefs.SetInt("GameLaunch", 4);
		Engine.LoadScene("Splash");
		Engine.Run(3.4f);
		Assert.Equal(5, PlayerPrefs.GetInt("GameLaunch"));
		Assert.Equal("Russian", GameSettings.Current.Language);
		Assert.True(Shown("SplashRU"));
		Assert.False(Shown("SplashEN"));
		Assert.Equal(0, Count("scene: Menu"));
		Engine.Run(0.2f);
		Assert.Equal(1, Count("scene: Menu"));
	}

	/// <summary>
	/// de-DE, a culture outside the three mapped ones, gives English.
	/// </summary>
	[Theory]
	[InlineData("ru-RU", Languages.Russian)]
	[InlineData("uk-UA", Languages.Ukrainian)]
	[InlineData("be-BY", Languages.Belarusian)]
	[InlineData("de-DE", Languages.English)]
	public void LocalisationFollowsTheSystemLanguage(string Culture, Languages Expected)
	{
		CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo(Culture);
		Assert.Equal(Expected, Localisation.GetCurrentLanguage());
	}

	[Fact]
	public void MenuShowsThePicturesOfThePlayersLanguage()
	{
		// Ukrainian uses the Russian picture set; Escape opens the exit message so its text
		// picture is checked too.
		CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("uk-UA");
		Engine.LoadScene("Menu");
		Engine.PressKey(KeyCode.Escape);
		Engine.Step();
		foreach (string Russian in new[] { "LogoRu", "PlayRu", "WantExitTextRu", "HiScoresGameAHeaderRU", "GameBHeaderRU" })
		{
			Assert.True(Shown(Russian), Russian);
		}
		foreach (string English in new[] { "LogoEn", "PlayEn", "WantExitTextEn", "HiScoresGameAHeaderEN", "GameBHeaderEN" })
		{
			Assert.False(Shown(English), English);
		}
	}

	[Fact]
	public void MenuShowsTheSavedHiScores()
	{
		PlayerPrefs.SetInt("HighScoresInGameA", 120);
		PlayerPrefs.SetInt("HighScoresInGameB", 2045);
		Engine.LoadScene("Menu");
		Engine.Step();
		Assert.Equal("120", TextOf("HiScoresGameA"));
		Assert.Equal("2045", TextOf("HiScoresGameB"));
	}

	[Fact]
	public void HiScoresKeepTheBestScoreOfEachGameWithItsThousands()
	{
		// The saved high score is GameCountForHiScore times 1000 plus the score: game A's 2040
		// beats the later 1900 and stays, and game B keeps 7.
		GameSettings.Current.CurrentGameType = "A";
		GameSettings.Current.GameScore = 40;
		GameSettings.Current.GameCountForHiScore = 2;
		HiScores.SaveHiScore();
		GameSettings.Current.GameScore = 900;
		GameSettings.Current.GameCountForHiScore = 1;
		HiScores.SaveHiScore();
		GameSettings.Current.CurrentGameType = "B";
		GameSettings.Current.GameScore = 7;
		GameSettings.Current.GameCountForHiScore = 0;
		HiScores.SaveHiScore();
		Assert.Equal(2040, PlayerPrefs.GetInt("HighScoresInGameA"));
		Assert.Equal(7, PlayerPrefs.GetInt("HighScoresInGameB"));
	}

	[Fact]
	public void PlayClicksAnimatesAndLoadsTheGameAfterAFifthOfASecond()
	{
		Engine.LoadScene("Menu");
		Engine.Click("Scripts", "PushPlayButton");
		Assert.Equal(1, Count("sound: ButtonSound"));
		Assert.Equal(1, Count("animation: PlayButton PushButton"));
		// The Game scene loads between 0.1 and 0.3 seconds after the click.
		Engine.Run(0.1f);
		Assert.Equal(0, Count("scene: Game"));
		Engine.Run(0.2f);
		Assert.Equal(1, Count("scene: Game"));
	}

	[Fact]
	public void EscapeAsksBeforeQuitting()
	{
		Engine.LoadScene("Menu");
		Engine.PressKey(KeyCode.Escape);
		Engine.Step();
		Assert.True(Shown("ExitMessage"));
		Engine.Click("ExitMessage", "PushNoButton");
		Assert.False(Shown("ExitMessage"));
		Assert.False(Engine.Quitting);
		Engine.PressKey(KeyCode.Escape);
		Engine.Step();
		Engine.Click("ExitMessage", "PushYesButton");
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void IconsOpenTheirStorePages()
	{
		Engine.LoadScene("Menu");
		foreach (string Icon in new[] { "Ocean", "Hunter", "SeaBattle", "Balda", "WolfColor", "RetroGames" })
		{
			Engine.Click("Scripts", "Push" + Icon + "Icon");
		}
		Engine.Click("Scripts", "PushOtherGamesButton");
		// The links must appear in click order, one line each, ending with the publisher search of
		// the other-games button.
		Assert.Contains("open url: market://details?id=com.selretor.MysteriesOfTheOcean\n"
			+ "open url: market://details?id=com.selretor.Hunter\n"
			+ "open url: market://details?id=com.selretor.SeaBattle\n"
			+ "open url: market://details?id=com.Selretor.BaldaOnline\n"
			+ "open url: market://details?id=com.selretor.colorwolf\n"
			+ "open url: market://details?id=com.Selretor.RealRetroGames\n"
			+ "open url: market://search?q=pub:SYLADEX\n", Output);
	}

	[Fact]
	public void ThirdLaunchAsksForARatingAndYesOpensTheStore()
	{
		// The splash turns 2 into 3, the third launch, which brings up the rate prompt.
		PlayerPrefs.SetInt("GameLaunch", 2);
		Engine.LoadScene("Splash");
		Engine.Run(4f);
		Assert.True(Shown("RateMessage"));
		Engine.Click("RateMessage", "PushYesButton");
		Assert.False(Shown("RateMessage"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameIsRated"));
		Assert.Equal(1, Count("open url: market://details?id=com.selretor.wolfonfarm"));
	}

	[Fact]
	public void RatePromptKeepsToItsLaunchesAndToUnratedGames()
	{
		// Launch 10 asks and No closes the prompt; launch 11 does not ask; with the count at 19
		// the prompt stays away because SetRatedStatus has marked the game rated.
		PlayerPrefs.SetInt("GameLaunch", 9);
		Engine.LoadScene("Splash");
		Engine.Run(4f);
		Engine.Click("RateMessage", "PushNoButton");
		Assert.False(Shown("RateMessage"));

		Relaunch();
		Engine.LoadScene("Splash");
		Engine.Run(4f);
		Assert.False(Shown("RateMessage"));

		PlayerPrefs.SetInt("GameLaunch", 19);
		RateMessageControl.SetRatedStatus();
		Relaunch();
		Engine.LoadScene("Splash");
		Engine.Run(4f);
		Assert.False(Shown("RateMessage"));
	}
}
