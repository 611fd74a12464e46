/*
 * Plain stand-in for the Unity engine (not the engine): the services the scripts call. The system
 * language comes from the process's culture (LANG); PlayerPrefs are kept in a file, its path the
 * setting PLAYERPREFS; Debug.Log writes the player log on standard error; a URL opened prints one
 * line on standard output.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public enum SystemLanguage { Belarusian, English, Russian, Ukrainian, Unknown }

	public enum KeyCode { Escape, Keypad1, Keypad3, Keypad4, Keypad6 }

	public static class Application
	{
		public static SystemLanguage systemLanguage
		{
			get
			{
				SystemLanguage Language;
				return Enum.TryParse(LanguageName(CultureInfo.CurrentCulture), out Language) ? Language : SystemLanguage.Unknown;
			}
		}

		// The level loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.LevelToLoad = name;
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.Quitting = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open url: " + url);
		}

		// The culture's language in English, as "Russian".
		internal static string LanguageName(CultureInfo Culture)
		{
			return new CultureInfo(Culture.TwoLetterISOLanguageName).EnglishName;
		}
	}

	public static class PlayerPrefs
	{
		// Read from the file at their first use in a launch.
		internal static Dictionary<string, string> Values;

		static Dictionary<string, string> Saved
		{
			get
			{
				if (Values == null)
				{
					Values = File.Exists(FilePath()) ? File.ReadAllLines(FilePath()).Select(L => L.Split('\t', 2)).ToDictionary(P => P[0], P => P[1]) : new Dictionary<string, string>();
				}
				return Values;
			}
		}

		public static bool HasKey(string key)
		{
			return Saved.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int Value;
			return HasKey(key) && int.TryParse(Saved[key], out Value) ? Value : 0;
		}

		public static string GetString(string key)
		{
			return HasKey(key) ? Saved[key] : string.Empty;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Saved[key] = value;
			File.WriteAllLines(FilePath(), Saved.Select(P => P.Key + "\t" + P.Value));
		}

		static string FilePath()
		{
			return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.KeysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Engine.KeysUp.Contains(key);
		}

		// Only one touch: the button is 0.
		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && Engine.TouchReleased;
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return Engine.FrameTime; }
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Random
	{
		static readonly System.Random Generator = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max)
		{
			return Generator.Next(min, max);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}

	// A real HTTP GET; the coroutine that yields it resumes in the next frame, the download done.
	public class WWW
	{
		static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public readonly string text = string.Empty;
		public readonly string error;
		readonly byte[] Bytes;
		readonly string Url;

		public WWW(string url)
		{
			Url = url;
			try
			{
				HttpResponseMessage Response = Client.GetAsync(url).Result;
				Bytes = Response.Content.ReadAsByteArrayAsync().Result;
				text = Encoding.UTF8.GetString(Bytes);
				if (!Response.IsSuccessStatusCode)
				{
					error = (int)Response.StatusCode + " " + Response.ReasonPhrase;
				}
			}
			catch (Exception Failed)
			{
				error = Failed.GetBaseException().Message;
			}
		}

		// A PNG's size is read from its header; anything else gives the engine's 8 x 8 stand-in.
		public Texture2D texture
		{
			get
			{
				bool Png = Bytes != null && Bytes.Length > 24 && Encoding.ASCII.GetString(Bytes, 1, 3) == "PNG";
				return new Texture2D
				{
					name = Path.GetFileName(new Uri(Url).AbsolutePath),
					width = Png ? System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(Bytes.AsSpan(16)) : 8,
					height = Png ? System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(Bytes.AsSpan(20)) : 8
				};
			}
		}
	}

	public class Texture2D
	{
		public string name;
		public int width;
		public int height;
	}

	// A blank placeholder that keeps its name.
	public class Sprite
	{
		public string name;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.name };
		}
	}

	public record struct Vector3(float x, float y, float z)
	{
		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public record struct Vector2(float x, float y)
	{
		public static readonly Vector2 zero = new Vector2(0f, 0f);

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public record struct Rect(float x, float y, float width, float height);

	// The phone's java.util.Locale, answered from the process's culture.
	public class AndroidJavaObject
	{
		internal CultureInfo Locale;

		// getDisplayLanguage: the language's name in English.
		public T Call<T>(string methodName, params object[] args)
		{
			return (T)(object)Application.LanguageName(Locale);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		// getDefault: the phone's locale.
		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)(object)new AndroidJavaObject { Locale = CultureInfo.CurrentCulture };
		}

		// US: the locale of American English.
		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject { Locale = CultureInfo.GetCultureInfo("en-US") };
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspectorAttribute : Attribute
	{
	}
}
