// Stand-in for the Unity engine, which can't run here: the members that the game's scripts call, kept in memory,
// and Host, which is not Unity's: the calls with which the start launches the engine and runs a frame of its player loop.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void DontDestroyOnLoad(Object target)
		{
			Component component = target as Component;
			GameObject kept = component != null ? component.gameObject : (GameObject)target;
			kept.kept = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// Calls a method without parameters by its name, as Unity calls Awake, Start, Update and messages.
		internal bool Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null)
			{
				return false;
			}
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			return true;
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation(this, methodName, time));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		private bool active = true;
		public string name;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		/// <summary>
		/// Deactivating sends no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			bool enabling = value && !active;
			active = value;
			if (enabling)
			{
				SendMessage("OnEnable");
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Awake runs at once here even on an inactive object, so an Instance set in Awake exists
		/// as soon as the component is added; Unity waits until the object is first active.
		/// </summary>
		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			component.Call("Awake");
			if (active)
			{
				component.Call("OnEnable");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		// No hierarchy is kept here, so an object's own components are all it has.
		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponent<T>();
		}

		/// <summary>
		/// A tag that no object uses gives null here, since there is no list of defined tags; Unity
		/// throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject found in scene)
			{
				if (found.active && found.tag == tag)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// A method that no component has is skipped silently here, whereas Unity's default logs an
		/// error for a message with no receiver.
		/// </summary>
		public void SendMessage(string methodName)
		{
			if (!active)
			{
				return;
			}
			foreach (Component component in components.ToArray())
			{
				component.Call(methodName);
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the process ends, unlike Unity, which keeps
		/// them between runs.
		/// </summary>
		private static Dictionary<string, int> saved = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return saved.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}

		public static void DeleteAll()
		{
			saved.Clear();
		}

		// Kept in memory: nothing to write.
		public static void Save()
		{
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public enum KeyCode
	{
		None,
		Delete
	}

	public static class Input
	{
		internal static KeyCode keyUp;
		internal static bool mouseDown;

		public static bool GetKeyUp(KeyCode key)
		{
			return key == keyUp;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static Action quitting;

		/// <summary>
		/// Only logs the address; nothing is opened, unlike Unity.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			if (quitting != null)
			{
				quitting();
			}
		}
	}

	public class Animation : Component
	{
		public void Play(string animation)
		{
			Debug.Log("Animation " + animation);
		}
	}

	// No sound can be played here.
	public class AudioSource : Component
	{
		public float volume = 1f;

		public void Play()
		{
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string methodName;
			public float left;

			public Invocation(MonoBehaviour target, string methodName, float left)
			{
				this.target = target;
				this.methodName = methodName;
				this.left = left;
			}
		}

		internal static List<Invocation> invokes = new List<Invocation>();

		// A new launch: an empty menu scene, on this machine.
		public static void Launch()
		{
			GameObject.scene.Clear();
			invokes.Clear();
			Time.timeScale = 1f;
			Application.platform = RuntimePlatform.LinuxPlayer;
			SceneManagement.SceneManager.activeScene = "Menu";
			SceneManagement.SceneManager.pending = null;
		}

		// One frame: invokes that are due, Start, the mouse press on its target, Update, then a scene load.
		public static void Frame(float seconds, KeyCode keyUp, bool mouseDown, GameObject target)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Input.keyUp = keyUp;
			Input.mouseDown = mouseDown;
			foreach (Invocation invocation in invokes.ToArray())
			{
				invocation.left -= Time.deltaTime;
				if (invocation.left <= 0f)
				{
					invokes.Remove(invocation);
					if (!invocation.target.Call(invocation.methodName))
					{
						Debug.Log("Trying to Invoke method: " + invocation.target.GetType() + "." + invocation.methodName + " couldn't be called.");
					}
				}
			}
			foreach (Component component in Running())
			{
				if (!component.started)
				{
					component.started = true;
					component.Call("Start");
				}
			}
			if (mouseDown && target != null)
			{
				target.SendMessage("OnMouseDown");
			}
			foreach (Component component in Running())
			{
				if (component.started)
				{
					component.Call("Update");
				}
			}
			SceneManagement.SceneManager.EndFrame();
		}

		private static List<Component> Running()
		{
			List<Component> running = new List<Component>();
			foreach (GameObject active in GameObject.scene)
			{
				if (active.activeSelf)
				{
					running.AddRange(active.components);
				}
			}
			return running;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
	}

	public class Image : Component
	{
		public float fillAmount = 1f;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		private static string[] scenes = { "Menu", "scene2" };
		internal static string pending;
		public static string activeScene;
		// Not Unity's: the host builds a scene's objects here, as the scene file would.
		public static Action<string> sceneLoaded;

		public static void LoadScene(int sceneBuildIndex)
		{
			pending = scenes[sceneBuildIndex];
		}

		public static void LoadScene(string sceneName)
		{
			pending = sceneName;
		}

		// At the end of the frame the old scene's objects go, but those kept by DontDestroyOnLoad.
		internal static void EndFrame()
		{
			if (pending == null)
			{
				return;
			}
			activeScene = pending;
			pending = null;
			GameObject.scene.RemoveAll(delegate (GameObject old) { return !old.kept; });
			if (sceneLoaded != null)
			{
				sceneLoaded(activeScene);
			}
		}
	}
}

