/*
 * Plain stand-in for the Unity engine (not the engine): scene objects and their components. What
 * the phone would play prints one line on standard output.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform;
		internal bool ActiveSelf = true;
		internal readonly List<Component> Components = new List<Component>();

		// A new object of the scene that is being built.
		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform in this stub, whereas Unity gives an object made
			// this way a plain Transform.
			transform = AddComponent<RectTransform>();
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public void SetActive(bool value)
		{
			List<MonoBehaviour> Affected = Engine.ScriptsUnder(this).Where(S => S.gameObject.activeInHierarchy != value).ToList();
			ActiveSelf = value;
			Engine.Activated(Affected, value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unlike Unity, which sends Awake and OnEnable at once to a script added to an active
			// object, this stub sends neither here.
			T Added = new T();
			Added.gameObject = this;
			Components.Add(Added);
			return Added;
		}

		public T GetComponent<T>()
		{
			return Components.OfType<T>().FirstOrDefault();
		}

		// An active object of the loaded scene.
		public static GameObject Find(string name)
		{
			return Engine.Objects.FirstOrDefault(O => O.name == name && O.activeInHierarchy);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public AudioSource audio
		{
			get { return gameObject.audio; }
		}

		public Animation animation
		{
			get { return gameObject.animation; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool Awoken;
		internal bool Started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 localPosition;
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Console.WriteLine("sound: " + gameObject.name);
		}
	}

	public class Animation : Component
	{
		public void Play(string animation)
		{
			Console.WriteLine("animation: " + gameObject.name + " " + animation);
		}
	}
}
