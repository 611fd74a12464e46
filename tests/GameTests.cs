/*
 * Plays the Game scene through the player's own inputs (key presses, clicks on handler methods of
 * named objects, frame steps) and checks the result through which named objects are active,
 * through GameSettings.Current and GameBoard fields, and through lines printed to standard output.
 * Most tests begin with StartGame, which opens the menu, loads Game and presses a game-type
 * button. Many set the score or lives directly and then call a GameBoard method, so a threshold is
 * reached in one call instead of by minutes of play.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Launch
{
	/// <summary>
	/// Name prefixes of the four grooves; each groove's egg objects are the prefix plus _0 to _4,
	/// and Launch.Play treats _4 as the egg about to leave the groove.
	/// </summary>
	static readonly string[] Grooves = { "LeftUpEggs", "LeftDownEggs", "RightUpEggs", "RightDownEggs" };

	static int EggsShown()
	{
		// Sums the egg objects Shown finds over four grooves of five positions each, so the result
		// lies between 0 and 20.
		return Grooves.Sum(Groove => Enumerable.Range(0, 5).Count(i => Shown(Groove + "_" + i)));
	}

	[Fact]
	public void NewGameClearsTheBoardAndStartsTheEggsRolling()
	{
		StartGame("A");
		Assert.Equal(6, GameSettings.Current.LifeCount);
		Assert.True(Shown("WolfLeft") && Shown("HandsLeftDown") && Shown("Rabbit") && Shown("GameAEN"));
		Assert.False(Shown("GameBEN") || Shown("ChickenUp2"));
		Engine.Run(1f);
		Assert.Equal(1, EggsShown());

		// The score is set just before switching to game B: the switch saves it as game A's high
		// score, then clears every egg and swaps the game-type label.
		GameSettings.Current.GameScore = 37;
		Engine.Click("Scripts", "PushButtonGameB");
		Assert.Equal(37, PlayerPrefs.GetInt("HighScoresInGameA"));
		Assert.Equal(0, EggsShown());
		Assert.True(Shown("GameBEN"));
		Assert.False(Shown("GameAEN"));
	}

	[Fact]
	public void GameAChoosesThreeGroovesByTheLivesLeftAndGameBAllFour()
	{
		StartGame("A");
		// In game A the lives left pick the groove that gets no new eggs: 6 lives leave out
		// LeftDown, 4 RightDown, 2 LeftUp and 1 RightUp. After the game-B button all four come up,
		// even with 6 lives.
		Assert.Equal("LeftUp RightUp RightDown", NewEggGrooves(6));
		Assert.Equal("LeftUp LeftDown RightUp", NewEggGrooves(4));
		Assert.Equal("LeftDown RightUp RightDown", NewEggGrooves(2));
		Assert.Equal("LeftUp LeftDown RightDown", NewEggGrooves(1));
		Engine.Click("Scripts", "PushButtonGameB");
		Assert.Equal("LeftUp LeftDown RightUp RightDown", NewEggGrooves(6));
	}

	/// <summary>
	/// Sets the lives, draws 100 new eggs on a fresh GrooveClass and ORs per groove whether it was
	/// chosen; the chosen grooves come back in fixed order, so a groove that never came up in 100
	/// draws is the one reported as left out. The game type is whatever the last button chose.
	/// </summary>
	static string NewEggGrooves(int Lives)
	{
		GameSettings.Current.LifeCount = Lives;
		GrooveClass Groove = new GrooveClass();
		bool[] Chosen = new bool[4];
		for (int i = 0; i < 100; i++)
		{
			Groove.ClearNewEggs();
			Groove.GenerateNewEgg();
			Chosen[0] |= Groove.NewLeftUpEgg == 1;
			Chosen[1] |= Groove.NewLeftDownEgg == 1;
			Chosen[2] |= Groove.NewRightUpEgg == 1;
			Chosen[3] |= Groove.NewRightDownEgg == 1;
		}
		return string.Join(" ", new[] { "LeftUp", "LeftDown", "RightUp", "RightDown" }.Where((Name, i) => Chosen[i]));
	}

	[Fact]
	public void WolfGoesToTheCornerOfTheKeyOrButtonThatShowsPressedUntilReleased()
	{
		StartGame("A");
		Engine.PressKey(KeyCode.Keypad6);
		Engine.Step();
		Assert.True(Shown("WolfRight") && Shown("HandsRightUp"));
		Assert.False(Shown("WolfLeft") || Shown("HandsLeftDown"));

		Vibro.Enable();
		// A click acts at once, without a Step: the wolf moves, the pressed sprite replaces
		// LeftBtnDown, and the click sound comes before the 50 ms vibration that Vibro.Enable
		// allowed; the next frame restores the unpressed sprite.
		Engine.Click("Scripts", "PushLeftBtnDown");
		Assert.True(Shown("WolfLeft") && Shown("HandsLeftDown") && Shown("LeftBtnDownPrs"));
		Assert.False(Shown("LeftBtnDown") || Shown("WolfRight"));
		Assert.EndsWith("sound: Click\nvibrate: 50 ms\n", Output);
		Engine.Step();
		Assert.True(Shown("LeftBtnDown"));
		Assert.False(Shown("LeftBtnDownPrs"));
	}

	[Fact]
	public void CaughtEggsScoreAndTheScoreSetsSpeedAndEggsAtOnce()
	{
		StartGame("A");
		// Play catches every egg that reaches a groove end, so five points cost no life and give
		// one catch sound each.
		Play(() => GameSettings.Current.GameScore == 5);
		Assert.Equal(6, GameSettings.Current.LifeCount);
		Assert.Equal(5, Count("sound: catch"));
		// The score shows in four digit places, Digit1 the highest, each as an active object
		// DigitN_V for value V: 5 shows as 0, 0, 0, 5.
		Assert.True(Shown("Digit1_0") && Shown("Digit2_0") && Shown("Digit3_0") && Shown("Digit4_5"));
		// Reaching 5 raises the eggs on screen at once to 2 and the speed above 4 within the same
		// scoring call.
		Assert.Equal(2, Board.CurrentEggOnScreenNeeded);
		Assert.True(Board.GameSpeed > 4f);
	}

	[Fact]
	public void EggsAtOnceFollowTheScoreTable()
	{
		StartGame("A");
		// Each row is a score and the eggs on screen expected once IncreaseScore reaches it from
		// one below; the count is not monotonic: it falls from 4 to 3 at 100 and from 5 to 3 at
		// 300.
		int[,] Table = { { 4, 1 }, { 5, 2 }, { 10, 3 }, { 50, 4 }, { 100, 3 }, { 140, 4 }, { 280, 5 }, { 300, 3 }, { 800, 4 }, { 815, 5 } };
		for (int Row = 0; Row < Table.GetLength(0); Row++)
		{
			GameSettings.Current.GameScore = Table[Row, 0] - 1;
			Board.IncreaseScore(1);
			Assert.Equal(Table[Row, 1], Board.CurrentEggOnScreenNeeded);
		}
	}

	[Fact]
	public void MissedEggsCostLivesUntilTheGameIsOverAndTheAdFollows()
	{
		StartGame("A");
		GameSettings.Current.GameScore = 12;
		// With Catching false, Play moves the wolf to the next groove's corner, (Egg + 1) % 4, so
		// every egg at a groove end is missed.
		Play(() => GameSettings.Current.LifeCount < 6, false);
		// Either sign of the first lost life is accepted: ChickenUp2 or the first marker blinking.
		Assert.True(Shown("ChickenUp2") || Board.Egg0BlinkingAnimationActive);
		Play(() => GameSettings.Current.GameOver, false);
		Assert.True(Shown("ChickenUp0") && Shown("ChickenUp1") && Shown("ChickenUp2"));
		Assert.False(GameSettings.Current.GameOn);
		Assert.Equal(1, Count("sound: gameover"));
		Assert.Equal(12, PlayerPrefs.GetInt("HighScoresInGameA"));
		// The game-over interstitial comes between 0.7 and 0.9 seconds after the game ends; the
		// score of 12 set above is what was saved.
		Engine.Run(0.7f);
		Assert.Equal(0, Count("interstitial shown: game-over-interstitial"));
		Engine.Run(0.2f);
		Assert.Equal(1, Count("interstitial shown: game-over-interstitial"));
	}

	[Fact]
	public void AnEggLeavingItsGrooveIsCaughtWhereTheWolfIsAndCostsOneLifeWithTheRabbitAndTwoWithout()
	{
		StartGame("B");
		// An egg placed at index 4 leaves its groove on the next GrooveTurn; the wolf starts in
		// the left-down corner, so it is caught for one point and the game does not pause.
		Board.groove.LeftDownGroove[4] = 1;
		Board.groove.GrooveTurn(GroovePosition.LeftDown);
		Assert.Equal(1, GameSettings.Current.GameScore);
		Assert.False(GameSettings.Current.GamePause);

		// The right-up egg falls where the wolf is not: the broken egg and running chicken show on
		// the right, and about 2.6 seconds later they are gone and, with the rabbit visible, one
		// life is lost and the first marker blinks.
		Board.groove.RightUpGroove[4] = 1;
		Board.groove.GrooveTurn(GroovePosition.RightUp);
		Engine.Run(1.2f);
		Assert.True(Shown("BrokenEggRight") && Shown("ChickenRunRight1"));
		Engine.Run(1.4f);
		Assert.Equal(5, GameSettings.Current.LifeCount);
		Assert.False(Shown("BrokenEggRight") || Shown("ChickenRunRight3"));
		Assert.True(Board.Egg0BlinkingAnimationActive);

		// Without the rabbit the same miss costs two lives, 5 to 3, shown as ChickenUp2 plus the
		// second marker blinking.
		Board.RabbitVisible = false;
		Board.groove.LeftUpGroove[4] = 1;
		Board.groove.GrooveTurn(GroovePosition.LeftUp);
		Engine.Step();
		Assert.True(Shown("BrokenEggLeft"));
		Engine.Run(3f);
		Assert.Equal(3, GameSettings.Current.LifeCount);
		Assert.True(Shown("ChickenUp2") && Board.Egg1BlinkingAnimationActive);
	}

	[Fact]
	public void RabbitShowsAndHidesEveryFiveSecondsOfPlay()
	{
		StartGame("A");
		// The rabbit, shown at the start, is hidden after five seconds of play and back after ten.
		Play(5.1f);
		Assert.False(Shown("Rabbit"));
		Play(5f);
		Assert.True(Shown("Rabbit"));
	}

	[Fact]
	public void LostLivesComeBackAt200AndTheScoreWrapsAt1000IntoTheHiScore()
	{
		StartGame("A");
		// 199 plus 1 reaches 200 with lives missing: the add-lives animation starts and pauses the
		// game, and within 7.1 seconds lives are back at 6 and play resumes. Count takes every
		// miss sound of the test, seven in all.
		GameSettings.Current.LifeCount = 3;
		GameSettings.Current.GameScore = 199;
		Board.IncreaseScore(1);
		Assert.True(Board.AddLivesAnimationActive && GameSettings.Current.GamePause);
		Engine.Run(7.1f);
		Assert.Equal(6, GameSettings.Current.LifeCount);
		Assert.False(GameSettings.Current.GamePause);
		Assert.Equal(7, Count("sound: miss"));

		// 999 plus 1 wraps the score to 0 while the digits show 1000 and GameCountFactor becomes
		// 1.2; the menu button then saves 1000, the wrap's thousand plus the score 0.
		GameSettings.Current.GameScore = 999;
		Board.IncreaseScore(1);
		Assert.True(Shown("Digit1_1") && Shown("Digit4_0"));
		Assert.Equal(0, GameSettings.Current.GameScore);
		Assert.Equal(1.2f, Board.GameCountFactor, 3);
		Engine.Click("Scripts", "PushMenuButton");
		Assert.Equal(1000, PlayerPrefs.GetInt("HighScoresInGameA"));
	}

	[Fact]
	public void At500LivesComeBackOnlyWhenSomeAreLost()
	{
		// At 500 lives return only when some are missing: at the full 6 nothing starts, at 5 the
		// animation does.
		StartGame("A");
		GameSettings.Current.GameScore = 499;
		Board.IncreaseScore(1);
		Assert.False(Board.AddLivesAnimationActive);
		GameSettings.Current.LifeCount = 5;
		GameSettings.Current.GameScore = 499;
		Board.IncreaseScore(1);
		Assert.True(Board.AddLivesAnimationActive);
	}

	[Fact]
	public void MenuButtonAndEscapePauseTheGameAndContinueResumesIt()
	{
		StartGame("A");
		GameSettings.Current.GameScore = 21;
		// During a game the menu button pauses it, offers Continue instead of the game buttons,
		// and saves the current score; Escape does the same once a frame reads the key.
		Engine.Click("Scripts", "PushMenuButton");
		Assert.True(GameSettings.Current.GamePause);
		Assert.True(Shown("PauseMenu") && Shown("ContinueButton"));
		Assert.False(Shown("GameAButton") || Shown("GameBButton"));
		Assert.Equal(21, PlayerPrefs.GetInt("HighScoresInGameA"));
		Engine.Step();
		Engine.Click("PauseMenu", "PushContinueButton");
		Assert.False(Shown("PauseMenu") || GameSettings.Current.GamePause);
		Engine.PressKey(KeyCode.Escape);
		Engine.Step();
		Assert.True(Shown("PauseMenu") && GameSettings.Current.GamePause);
	}

	[Fact]
	public void WithNoGameOnTheMenuButtonOpensAndClosesTheMenuThatStartsGames()
	{
		// With no game started, each menu button press toggles a menu with the game buttons;
		// choosing game B there closes it and sets the game type.
		ToGame();
		Engine.Click("Scripts", "PushMenuButton");
		Assert.True(Shown("GameAButton") && Shown("GameBButton"));
		Assert.False(Shown("ContinueButton"));
		Engine.Click("Scripts", "PushMenuButton");
		Assert.False(Shown("PauseMenu"));
		Engine.Click("Scripts", "PushMenuButton");
		Engine.Step();
		Engine.Click("PauseMenu", "PushGameBButton");
		Assert.False(Shown("PauseMenu"));
		Assert.Equal("B", GameSettings.Current.CurrentGameType);
	}

	[Fact]
	public void WithSoundOffTheGameIsSilent()
	{
		ToGame();
		Engine.Click("Scripts", "PushMenuButton");
		Engine.Step();
		// Each button shows the current state: pressing SfxOnButton switches sound off and brings
		// up SfxOffButton. Heard is taken after that, so a whole game to game over must add no
		// sound line.
		Engine.Click("PauseMenu", "PushSfxOnButton");
		Assert.True(Shown("SfxOffButton"));
		Assert.False(Shown("SfxOnButton"));
		int Heard = Count("sound:");
		Engine.Click("PauseMenu", "PushGameAButton");
		Play(() => GameSettings.Current.GameOver, false);
		Assert.Equal(Heard, Count("sound:"));
		Engine.Click("Scripts", "PushMenuButton");
		// Switching sound back on is itself silent; the next game start plays one sound.
		Engine.Click("PauseMenu", "PushSfxOffButton");
		Assert.Equal(Heard, Count("sound:"));
		Engine.Click("PauseMenu", "PushGameAButton");
		Assert.Equal(Heard + 1, Count("sound:"));
	}

	[Fact]
	public void VibrationIsOffUntilSwitchedOnAndKeptAcrossLaunches()
	{
		StartGame("A");
		// Vibration starts off, so neither this click nor pressing VibroOffButton vibrates; once
		// it is on, Continue vibrates once for 50 ms. Relaunch keeps the PlayerPrefs file, so the
		// on state returns.
		Engine.Click("Scripts", "PushLeftBtnUp");
		Engine.Click("Scripts", "PushMenuButton");
		Engine.Step();
		Assert.True(Shown("VibroOffButton"));
		Engine.Click("PauseMenu", "PushVibroOffButton");
		Assert.Equal(0, Count("vibrate:"));
		Engine.Click("PauseMenu", "PushContinueButton");
		Assert.Equal(1, Count("vibrate: 50 ms"));

		Relaunch();
		ToGame();
		Engine.Click("Scripts", "PushMenuButton");
		Assert.True(Shown("VibroOnButton"));
		Assert.False(Shown("VibroOffButton"));
	}

	[Fact]
	public void BigScreenSwitchesTheBoardAndIsKeptAcrossLaunches()
	{
		CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("ru-RU");
		ToGame();
		Engine.Click("Scripts", "PushMenuButton");
		Engine.Step();
		Engine.Click("PauseMenu", "PushBigScreenOffButton");
		Assert.True(Shown("BigScreenOnButton"));
		Assert.Equal("BigScreenSpriteRU", GameObject.Find("BoardGround").GetComponent<Image>().sprite.name);
		// Big screen scales ScreenGround to 1.6785 and moves RightBtns, and the next launch
		// restores it from PlayerPrefs; the normal board is 1.4.
		Assert.Equal(new Vector3(1.6785f, 1.6785f, 1.6785f), GameObject.Find("ScreenGround").transform.localScale);
		Assert.Equal(new Vector3(603f, -239f, 0f), GameObject.Find("RightBtns").transform.localPosition);

		Relaunch();
		ToGame();
		Assert.Equal(new Vector3(1.6785f, 1.6785f, 1.6785f), GameObject.Find("ScreenGround").transform.localScale);
		Engine.Click("Scripts", "PushMenuButton");
		Engine.Step();
		Engine.Click("PauseMenu", "PushBigScreenOnButton");
		Assert.Equal("NormalScreenSpriteRU", GameObject.Find("BoardGround").GetComponent<Image>().sprite.name);
		Assert.Equal(new Vector3(1.4f, 1.4f, 1.4f), GameObject.Find("ScreenGround").transform.localScale);
	}

	[Fact]
	public void ExitToMenuShowsTheLoadingScreenAndLoadsTheMenu()
	{
		ToGame();
		Engine.Click("Scripts", "PushMenuButton");
		Engine.Step();
		// The loading screen shows at once and Menu loads on the next frame; the count is 2
		// because ToGame loaded Menu first.
		Engine.Click("PauseMenu", "PushExitToMenuButton");
		Assert.True(Shown("LoadingScreen"));
		Engine.Step();
		Assert.Equal(2, Count("scene: Menu"));
	}

	[Fact]
	public void EveryTenthPressOfTheCheatSwitchTogglesCheatModeThatKeepsTwoLives()
	{
		StartGame("A");
		// Nine presses change nothing; the tenth switches cheat mode on and shows RabbitBell0.
		for (int i = 0; i < 9; i++)
		{
			Engine.Click("Scripts", "PushCheatSwitch");
		}
		Assert.False(GameSettings.Current.CheatMode);
		Engine.Click("Scripts", "PushCheatSwitch");
		Assert.True(GameSettings.Current.CheatMode && Shown("RabbitBell0"));
		// In cheat mode losses stop at 2 lives: from 3, a loss of 1 gives 2 and a loss of 2 leaves
		// 2. Ten more presses switch it off, and a loss then goes below 2.
		GameSettings.Current.LifeCount = 3;
		Board.DecreaseLifeCount(1);
		Board.DecreaseLifeCount(2);
		Assert.Equal(2, GameSettings.Current.LifeCount);

		for (int i = 0; i < 10; i++)
		{
			Engine.Click("Scripts", "PushCheatSwitch");
		}
		Assert.False(GameSettings.Current.CheatMode || Shown("RabbitBell0"));
		Board.DecreaseLifeCount(1);
		Assert.Equal(1, GameSettings.Current.LifeCount);
	}

	[Fact]
	public void StoreButtonShakesAt3And63And243SecondsAndOpensTheStoreWhenPressed()
	{
		ToGame();
		// The store button shakes once each at about 3, 63 and 243 seconds after Game loads; a
		// press opens the store between 0.3 and 0.5 seconds later.
		Engine.Run(3.1f);
		Assert.Equal(1, Count("animation: Advertisment ShakeLogo"));
		Engine.Run(60f);
		Assert.Equal(2, Count("animation: Advertisment ShakeLogo"));
		Engine.Run(180f);
		Assert.Equal(3, Count("animation: Advertisment ShakeLogo"));
		Engine.Click("Advertisment", "GoToPlaymarket");
		Engine.Run(0.3f);
		Assert.Equal(0, Count("open url:"));
		Engine.Run(0.2f);
		Assert.Equal(1, Count("open url: market://details?id=com.Selretor.NewPogodi"));
	}
}
