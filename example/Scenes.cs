/*
 * The scenes of the build, made in code the way their scene files hold them: named objects, the
 * game's scripts on them and every field that the scripts read. What the scripts switch on later
 * starts inactive. The promo server's address is the setting PROMO_SERVER.
 */
using System;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code; the engine runs the matching builder whenever that scene
/// loads, so every load gets a fresh set of objects.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Must run before the first Engine.LoadScene, which looks the name up among the registered
	/// builders; registering a name again replaces its builder.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("Splash", BuildSplash);
		Engine.AddScene("Menu", BuildMenu);
		Engine.AddScene("Game", BuildGame);
	}

	static void BuildSplash()
	{
		Link(Make("Scripts").AddComponent<Splash>(), null);
	}

	static void BuildMenu()
	{
		GameObject Scripts = Make("Scripts");
		// ExitMessage and RateMessage start inactive, so the scripts on or under them get no Awake
		// or OnEnable until something switches them on.
		GameObject ExitMessage = Make("ExitMessage", null, false);
		GameObject RateMessage = Make("RateMessage", null, false);

		MenuNavigate Navigate = Scripts.AddComponent<MenuNavigate>();
		// Set before Link, which fills only GameObject fields that are still null, so these fields
		// keep the inactive objects made here.
		Navigate.ExitMessage = ExitMessage;
		Navigate.LoadingScreen = Make("LoadingScreen", null, false);
		Link(Navigate, null);
		// PlayButton and ButtonSound exist only once Link has made them, so their components are
		// added after it.
		Navigate.PlayButton.AddComponent<Animation>();
		Navigate.ButtonSound.AddComponent<AudioSource>();

		MenuLocalise Localise = Scripts.AddComponent<MenuLocalise>();
		Localise.WantExitTextRu = Make("WantExitTextRu", ExitMessage);
		Localise.WantExitTextEn = Make("WantExitTextEn", ExitMessage);
		Link(Localise, null);

		MenuCloseMessage Close = ExitMessage.AddComponent<MenuCloseMessage>();
		Close.MessageContainer = ExitMessage;
		// With ExitMessage as parent, the objects Link makes for this script sit under it and are
		// hidden along with it.
		Link(Close, ExitMessage);

		HiScores Scores = Link(Scripts.AddComponent<HiScores>(), null);
		Scores.HiScoresGameA.AddComponent<Text>();
		Scores.HiScoresGameB.AddComponent<Text>();

		Scripts.AddComponent<RateMessageControl>().RateMessage = RateMessage;
		RateMessage.AddComponent<RateMessage>().RateMessageObject = RateMessage;

		GameObject PromoSetup = Make("CrossPromoSetup");
		CrossPromoSetting Setting = PromoSetup.AddComponent<CrossPromoSetting>();
		// Without PROMO_SERVER this falls back to a local address on port 5080, the promo server's
		// own default port.
		string PromoServer = Environment.GetEnvironmentVariable("PROMO_SERVER") ?? "http://127.0.0.1:5080";
		Setting.GameBundleID = "com.selretor.wolfonfarm";
		Setting.PushURL = PromoServer + "/push";
		Setting.ReportURL = PromoServer + "/report";
		GameObject PromoPanel = Make("PromoPanel", null, false);
		CrossPromoShowPush Promo = Make("CrossPromo").AddComponent<CrossPromoShowPush>();
		// Setup and Canvas are set first so Link keeps them; the texts and the icon it makes go
		// under the inactive PromoPanel.
		Promo.Setup = PromoSetup;
		Promo.Canvas = PromoPanel;
		Link(Promo, PromoPanel);
		Promo.AppNameText.AddComponent<Text>();
		Promo.PromoText.AddComponent<Text>();
		Promo.ButtonText.AddComponent<Text>();
		Promo.Icon.AddComponent<Image>();

		// The menu's cache, banner and interstitial share this one setup object; the game scene
		// makes its own.
		GameObject AdMob = MakeAdMobSetup();
		Make("AdMobCache").AddComponent<AdMobCacheHere>().SETUP = AdMob;
		Make("Banner").AddComponent<AdMobShowBanner>().SETUP = AdMob;
		AdMobShowInterstitial Interstitial = Make("Interstitial").AddComponent<AdMobShowInterstitial>();
		Interstitial.SETUP = AdMob;
		Interstitial.AutoStart = true;
	}

	static void BuildGame()
	{
		GameObject Scripts = Make("Scripts");
		GameObject PauseMenu = Make("PauseMenu", null, false);
		GameObject Store = Make("Advertisment");
		Store.AddComponent<Animation>();
		Store.AddComponent<Advertising>();

		Scripts.AddComponent<Game>().PauseMenu = PauseMenu;

		GameBoard Board = Scripts.AddComponent<GameBoard>();
		Board.PauseMenu = PauseMenu;
		// Link leaves array fields alone, so the digit and egg rows, all inactive root objects,
		// are set here by hand.
		Board.Digit1 = Row("Digit1", 10);
		Board.Digit2 = Row("Digit2", 10);
		Board.Digit3 = Row("Digit3", 10);
		Board.Digit4 = Row("Digit4", 10);
		Board.LeftUpEggs = Row("LeftUpEggs", 5);
		Board.LeftDownEggs = Row("LeftDownEggs", 5);
		Board.RightUpEggs = Row("RightUpEggs", 5);
		Board.RightDownEggs = Row("RightDownEggs", 5);
		Link(Board, null);
		// Objects made by Link start active, so the ones shown only later are switched off here,
		// after Link has made them; while the scene is being built, the engine sends no OnDisable
		// for these switches.
		foreach (GameObject Hidden in new[] { Board.HandsRightUp, Board.HandsRightDown, Board.HandsLeftUp, Board.WolfRight,
			Board.Rabbit, Board.RabbitHand0, Board.RabbitHand1, Board.RabbitBell0, Board.RabbitBell1,
			Board.ChickenUp0, Board.ChickenUp1, Board.ChickenUp2, Board.BrokenEggLeft, Board.BrokenEggRight,
			Board.ChickenRunLeft0, Board.ChickenRunLeft1, Board.ChickenRunLeft2, Board.ChickenRunLeft3,
			Board.ChickenRunRight0, Board.ChickenRunRight1, Board.ChickenRunRight2, Board.ChickenRunRight3,
			Board.GameABtnPrs, Board.GameBBtnPrs, Board.MenuBtnPrs, Board.RightBtnUpPrs, Board.RightBtnDownPrs,
			Board.LeftBtnUpPrs, Board.LeftBtnDownPrs })
		{
			Hidden.SetActive(false);
		}
		// Each of the four digit rows starts with its first object shown, such as Digit1_0, and
		// the other nine hidden.
		foreach (GameObject[] Digit in new[] { Board.Digit1, Board.Digit2, Board.Digit3, Board.Digit4 })
		{
			Digit[0].SetActive(true);
		}

		BigScreenControl ScreenControl = Scripts.AddComponent<BigScreenControl>();
		ScreenControl.Advertisment = Store;
		// Link returns its script, so the BoardGround object it made gets its Image in the same
		// statement.
		Link(ScreenControl, null).BoardGround.AddComponent<Image>();

		MenuPause Pause = PauseMenu.AddComponent<MenuPause>();
		Pause.Scripts = Scripts;
		Pause.LoadingScreen = Make("LoadingScreen", null, false);
		Link(Pause, PauseMenu);

		foreach (string Name in new[] { "Click", "miss", "catch", "gameover", "lu", "ru", "ld", "rd" })
		{
			Make(Name).AddComponent<AudioSource>();
		}

		AdMobShowInterstitial GameOverInterstitial = Make("Interstitial").AddComponent<AdMobShowInterstitial>();
		// The game scene needs its own setup object, because the menu's setup belongs to the other
		// scene's objects.
		GameOverInterstitial.SETUP = MakeAdMobSetup();
		GameOverInterstitial.InterstitialNumber = 1;
	}

	// Ads on: interstitial 0 for the menu once a session, 1 at each game over, and the menu's banner.
	static GameObject MakeAdMobSetup()
	{
		GameObject Made = Make("AdMobSetup");
		AdMobSetup Setup = Made.AddComponent<AdMobSetup>();
		Setup.AdMobEnabled = true;
		Setup.Interstitials = new[]
		{
			new CachedInterstitial { AndroidInterstitial = "menu-interstitial", Repeat = -1 },
			new CachedInterstitial { AndroidInterstitial = "game-over-interstitial", Repeat = 0 }
		};
		Setup.Banners = new[] { new CachedBanner { AndroidBanner = "menu-banner", BannerPosition = AdPosition.Bottom, AdSize = BannerSizes.SmartBanner } };
		return Made;
	}

	static GameObject Make(string Name, GameObject Parent = null, bool Active = true)
	{
		// A null Parent leaves a root object; under an inactive parent, the object stays hidden
		// even when Active is true.
		GameObject Made = new GameObject(Name);
		if (Parent != null)
		{
			Made.transform.parent = Parent.transform;
		}
		Made.SetActive(Active);
		return Made;
	}

	// Inactive objects named Name_0, Name_1 and so on.
	static GameObject[] Row(string Name, int Length)
	{
		// For example, Length 10 gives Name_0 through Name_9, and Length 0 gives an empty array.
		GameObject[] Made = new GameObject[Length];
		for (int i = 0; i < Length; i++)
		{
			Made[i] = Make(Name + "_" + i, null, false);
		}
		return Made;
	}

	// Each object field of the script that is still unset gets an object named after the field,
	// under Parent, and each sprite field a blank sprite of that name.
	static T Link<T>(T Script, GameObject Parent) where T : Component
	{
		// GetFields reads the public fields of T, the script's type as written at the call; fields
		// of any other type, arrays included, are left alone.
		foreach (FieldInfo Field in typeof(T).GetFields())
		{
			if (Field.FieldType == typeof(GameObject) && Field.GetValue(Script) == null)
			{
				Field.SetValue(Script, Make(Field.Name, Parent));
			}
			// Sprite fields are replaced even when already set, unlike object fields, which keep
			// an existing value.
			if (Field.FieldType == typeof(Sprite))
			{
				Field.SetValue(Script, new Sprite { name = Field.Name });
			}
		}
		return Script;
	}
}
