/*
 * The start: it does the engine's part (the Unity player is not on this machine). It registers the
 * scenes, loads Splash as the first scene of the build, and runs the game on the player's commands,
 * one a line on standard input, until the input ends or the game quits:
 *   wait S               run S seconds of game time
 *   key NAME             that KeyCode goes down in the next frame and up in the one after
 *   click OBJECT METHOD  a touch on a button: the public method of the script on the active OBJECT
 *   show                 one line for each active object of the scene: the screen
 */
using System;
using System.Globalization;
using UnityEngine;

public class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Launch();
		Engine.LoadScene("Splash");
		string Line;
		while (!Engine.Quitting && (Line = Console.ReadLine()) != null)
		{
			string[] Words = Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (Words.Length == 0 ? string.Empty : Words[0])
				{
					case "wait": Engine.Run(float.Parse(Words[1], CultureInfo.InvariantCulture)); break;
					case "key": Engine.PressKey(Enum.Parse<KeyCode>(Words[1])); break;
					case "click": Engine.Click(Words[1], Words[2]); break;
					case "show": Console.WriteLine(string.Join(Environment.NewLine, Engine.Show())); break;
					case "": break;
					default: Console.Error.WriteLine("unknown command: " + Line); break;
				}
			}
			catch (Exception Wrong) when (Wrong is ArgumentException || Wrong is FormatException || Wrong is IndexOutOfRangeException)
			{
				Console.Error.WriteLine(Wrong.Message);
			}
		}
	}
}
