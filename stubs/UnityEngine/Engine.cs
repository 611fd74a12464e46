/*
 * Plain stand-in for the Unity engine (not the engine): the host's part of it. Scenes are built by
 * code registered under their names; a frame runs Start, Update and the coroutines of the active
 * scripts at a fixed step of game time, and a level load happens at the end of the frame. The start
 * and the tests drive it with keys, touches and frames as a player would.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Game time of one frame.
		public const float FrameTime = 0.02f;

		// Game time since the launch.
		public static float Now { get; private set; }

		// Set by Application.Quit: the game loop ends.
		public static bool Quitting { get; internal set; }

		// Exceptions that scripts threw; the engine logs them and goes on.
		public static readonly List<Exception> Exceptions = new List<Exception>();

		// The loaded scene's objects, in the order they were made.
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static string LevelToLoad;

		static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		static readonly List<Routine> Routines = new List<Routine>();
		static bool Loading;
		static int Frame;

		internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();
		internal static bool TouchReleased;
		static readonly HashSet<KeyCode> KeysToPress = new HashSet<KeyCode>();
		static bool TouchToRelease;

		class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public float ResumeAt;
			public int Frame;
		}

		// A scene file: the code that makes its objects and sets their fields.
		public static void AddScene(string Name, Action Build)
		{
			Scenes[Name] = Build;
		}

		// A new launch: nothing loaded, time at zero, PlayerPrefs read again from their file.
		public static void Launch()
		{
			Objects = new List<GameObject>();
			Routines.Clear();
			Exceptions.Clear();
			KeysToPress.Clear();
			TouchToRelease = false;
			LevelToLoad = null;
			Quitting = false;
			Now = 0f;
			Frame = 0;
			PlayerPrefs.Values = null;
		}

		// Unloads the scene (its scripts get OnDisable) and builds the named one; its active scripts
		// get Awake and OnEnable.
		public static void LoadScene(string Name)
		{
			foreach (MonoBehaviour Script in Scripts())
			{
				if (Script.gameObject.activeInHierarchy)
				{
					Send(Script, "OnDisable");
				}
			}
			Routines.Clear();
			Objects = new List<GameObject>();
			Console.WriteLine("scene: " + Name);
			Loading = true;
			Scenes[Name]();
			Loading = false;
			foreach (MonoBehaviour Script in Scripts())
			{
				if (Script.gameObject.activeInHierarchy)
				{
					Switch(Script, true);
				}
			}
		}

		// The key goes down in the next frame and up in the one after.
		public static void PressKey(KeyCode Key)
		{
			KeysToPress.Add(Key);
		}

		// A touch on a button: calls the public method of the script on the active object, as the
		// button's event would, and releases the touch in the next frame.
		public static void Click(string ObjectName, string Method)
		{
			GameObject Target = GameObject.Find(ObjectName);
			if (Target == null)
			{
				throw new ArgumentException("no active object " + ObjectName);
			}
			StartScripts();
			Component Script = Target.Components.FirstOrDefault(C => C.GetType().GetMethod(Method) != null);
			if (Script == null)
			{
				throw new ArgumentException(ObjectName + " has no method " + Method);
			}
			Invoke(Script, Script.GetType().GetMethod(Method));
			TouchToRelease = true;
		}

		public static void Run(float Seconds)
		{
			for (int i = 0; i < Math.Round(Seconds / FrameTime) && !Quitting; i++)
			{
				Step();
			}
		}

		// One frame: input, Start, Update, the coroutines that are due, then a pending level load.
		public static void Step()
		{
			KeysUp.Clear();
			KeysUp.UnionWith(KeysDown);
			KeysDown.Clear();
			KeysDown.UnionWith(KeysToPress);
			KeysToPress.Clear();
			TouchReleased = TouchToRelease;
			TouchToRelease = false;

			StartScripts();
			foreach (MonoBehaviour Script in Scripts())
			{
				if (Script.Started && Script.gameObject.activeInHierarchy)
				{
					Send(Script, "Update");
				}
			}
			foreach (Routine Due in Routines.ToList())
			{
				if (Routines.Contains(Due) && Due.Frame < Frame && Now >= Due.ResumeAt)
				{
					Advance(Due);
				}
			}
			if (LevelToLoad != null)
			{
				string Name = LevelToLoad;
				LevelToLoad = null;
				LoadScene(Name);
			}
			Frame++;
			Now = Frame * FrameTime;
		}

		// The screen: one line for each active object, with what it shows.
		public static IEnumerable<string> Show()
		{
			foreach (GameObject Shown in Objects.Where(O => O.activeInHierarchy))
			{
				string Line = Shown.name;
				UI.Text Label = Shown.GetComponent<UI.Text>();
				UI.Image Picture = Shown.GetComponent<UI.Image>();
				RectTransform Place = (RectTransform)Shown.transform;
				if (Label != null)
				{
					Line += " text=\"" + Label.text + "\"";
				}
				if (Picture != null && Picture.sprite != null)
				{
					Line += " sprite=" + Picture.sprite.name;
				}
				if (Place.localPosition != new Vector3(0f, 0f, 0f))
				{
					Line += " position=" + Place.localPosition;
				}
				if (Place.localScale != new Vector3(1f, 1f, 1f))
				{
					Line += " scale=" + Place.localScale;
				}
				if (Place.sizeDelta != Vector2.zero)
				{
					Line += " size=" + Place.sizeDelta;
				}
				yield return Line;
			}
		}

		internal static void StartRoutine(MonoBehaviour Owner, IEnumerator Body)
		{
			Routine Started = new Routine { Owner = Owner, Body = Body };
			Routines.Add(Started);
			Advance(Started);
		}

		// Runs the coroutine to its next yield: a WaitForSeconds resumes it after that much game time,
		// anything else (a finished WWW) in the next frame.
		static void Advance(Routine Running)
		{
			bool More = false;
			try
			{
				More = Running.Body.MoveNext();
			}
			catch (Exception Thrown)
			{
				Report(Thrown);
			}
			if (!More)
			{
				Routines.Remove(Running);
				return;
			}
			WaitForSeconds Wait = Running.Body.Current as WaitForSeconds;
			Running.ResumeAt = Now + (Wait == null ? 0f : Wait.Seconds);
			Running.Frame = Frame;
		}

		// Called when the object goes active or inactive in the hierarchy.
		internal static void Activated(List<MonoBehaviour> Affected, bool Active)
		{
			if (Loading)
			{
				return;
			}
			foreach (MonoBehaviour Script in Affected)
			{
				if (Script.gameObject.activeInHierarchy == Active)
				{
					Switch(Script, Active);
				}
			}
		}

		internal static List<MonoBehaviour> ScriptsUnder(GameObject Root)
		{
			return Scripts().Where(S => IsUnder(S.gameObject, Root)).ToList();
		}

		static bool IsUnder(GameObject Child, GameObject Root)
		{
			for (Transform At = Child.transform; At != null; At = At.parent)
			{
				if (At.gameObject == Root)
				{
					return true;
				}
			}
			return false;
		}

		static void Switch(MonoBehaviour Script, bool Active)
		{
			if (Active)
			{
				if (!Script.Awoken)
				{
					Script.Awoken = true;
					Send(Script, "Awake");
				}
				Send(Script, "OnEnable");
			}
			else
			{
				Routines.RemoveAll(R => R.Owner == Script);
				Send(Script, "OnDisable");
			}
		}

		static void StartScripts()
		{
			foreach (MonoBehaviour Script in Scripts())
			{
				if (!Script.Started && Script.gameObject.activeInHierarchy)
				{
					Script.Started = true;
					Send(Script, "Start");
				}
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return Objects.SelectMany(O => O.Components.OfType<MonoBehaviour>()).ToList();
		}

		// The engine's messages are found by name, private ones included.
		static void Send(MonoBehaviour Script, string Message)
		{
			MethodInfo Method = Script.GetType().GetMethod(Message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (Method != null)
			{
				Invoke(Script, Method);
			}
		}

		static void Invoke(Component Script, MethodInfo Method)
		{
			try
			{
				Method.Invoke(Script, null);
			}
			catch (TargetInvocationException Thrown)
			{
				Report(Thrown.InnerException);
			}
		}

		static void Report(Exception Thrown)
		{
			Exceptions.Add(Thrown);
			Console.Error.WriteLine(Thrown);
		}
	}
}
