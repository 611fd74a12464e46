/*
 * Each test is a new launch of the game on the scenes as the start builds them: fresh PlayerPrefs in
 * a file of its own and fresh runtime settings, with what the phone shows or plays read from
 * standard output. Tests share one process, so they run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Launch : IDisposable
{
	readonly StringWriter Screen = new StringWriter();
	readonly TextWriter Console0 = Console.Out;
	readonly string Prefs = Path.GetTempFileName();

	protected Launch()
	{
		Console.SetOut(Screen);
		Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
		Environment.SetEnvironmentVariable("PROMO_SERVER", "http://127.0.0.1:1");
		CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
		Scenes.Register();
		Relaunch();
	}

	public virtual void Dispose()
	{
		Console.SetOut(Console0);
		File.Delete(Prefs);
		Assert.Empty(Engine.Exceptions);
	}

	// The next launch: the PlayerPrefs file stays, the game's static state starts anew.
	protected static void Relaunch()
	{
		foreach (Type Script in typeof(Game).Assembly.GetTypes().Where(T => !T.Name.StartsWith("<")))
		{
			foreach (FieldInfo Field in Script.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(F => !F.IsLiteral && !F.IsInitOnly))
			{
				Field.SetValue(null, null);
			}
		}
		// What the fields' initialisers set.
		GameSettings.Current.GameSound = true;
		AdMobStatic.CurrentInterstitials = new Dictionary<int, GameObject>();
		typeof(BigScreen).GetField("State", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, BigScreen.BigScreenState.Undefine);
		Engine.Launch();
	}

	protected string Output
	{
		get { return Screen.ToString(); }
	}

	protected int Count(string Line)
	{
		return Output.Split('\n').Count(L => L.StartsWith(Line));
	}

	protected static bool Shown(string Name)
	{
		return GameObject.Find(Name) != null;
	}

	protected static string TextOf(string Name)
	{
		return GameObject.Find(Name).GetComponent<Text>().text;
	}

	protected static GameBoard Board
	{
		get { return GameObject.Find("Scripts").GetComponent<GameBoard>(); }
	}

	// From the menu's play button to the Game scene.
	protected static void ToGame()
	{
		Engine.LoadScene("Menu");
		Engine.Click("Scripts", "PushPlayButton");
		Engine.Run(0.3f);
	}

	protected static void StartGame(string Type)
	{
		ToGame();
		Engine.Click("Scripts", "PushButtonGame" + Type);
	}

	// Plays frame by frame until Done: a player who moves the wolf to the egg at the end of its
	// groove when Catching, and away from it otherwise.
	protected static void Play(Func<bool> Done, bool Catching = true)
	{
		string[] Ends = { "LeftUpEggs_4", "LeftDownEggs_4", "RightUpEggs_4", "RightDownEggs_4" };
		KeyCode[] Keys = { KeyCode.Keypad4, KeyCode.Keypad1, KeyCode.Keypad6, KeyCode.Keypad3 };
		for (int Frame = 0; !Done(); Frame++)
		{
			Assert.True(Frame < 300 / Engine.FrameTime, "still playing after 300 s");
			int Egg = Array.FindIndex(Ends, Shown);
			if (Egg >= 0)
			{
				Engine.PressKey(Keys[Catching ? Egg : (Egg + 1) % 4]);
			}
			Engine.Step();
		}
	}

	protected static void Play(float Seconds, bool Catching = true)
	{
		float End = Engine.Now + Seconds;
		Play(() => Engine.Now >= End, Catching);
	}
}
