// Stand-in for the Unity engine: only what the menu scripts call. There is no renderer here; the
// host program in example/ does the engine's part (scenes, frames, input, clicks).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		List<Transform> children = new List<Transform>();

		public Transform GetChild(int index) { return children[index]; }
		public void SetParent(Transform parent) { parent.children.Add(this); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class GameObject
	{
		// The loaded scene's objects; the host clears it when it loads another scene.
		public static readonly List<GameObject> scene = new List<GameObject>();

		public string name;
		public bool activeSelf = true;
		// Every object here is a UI object, so its transform is a RectTransform.
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
	}

	public static class Time
	{
		// Set by the host for each frame.
		public static float deltaTime;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		// The key pressed in this frame, set by the host.
		public static KeyCode pressed;

		public static bool GetKeyDown(KeyCode key) { return pressed == key; }
	}

	public static class Application
	{
		// Set by the host: what to do when the program is asked to end.
		public static Action quitting;

		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		public static void Quit() { quitting?.Invoke(); }
		// No browser here: the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	// Keys last between runs in PlayerPrefs.txt in the working folder, one "key=value" a line.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> keys;

		static Dictionary<string, string> Keys
		{
			get
			{
				if (keys == null)
				{
					keys = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							int i = line.IndexOf('=');
							if (i > 0)
								keys[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
						}
				}
				return keys;
			}
		}

		public static bool HasKey(string key) { return Keys.ContainsKey(key); }

		public static string GetString(string key)
		{
			string value;
			return Keys.TryGetValue(key, out value) ? value : "";
		}

		public static int GetInt(string key)
		{
			int value;
			int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static float GetFloat(string key)
		{
			float value;
			float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static void SetString(string key, string value)
		{
			Keys[key] = value;
			File.WriteAllLines(path, Keys.Select(k => k.Key + "=" + k.Value));
		}

		public static void SetFloat(string key, float value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

		// Drops every key and the file; the next use reads the file again.
		public static void DeleteAll()
		{
			keys = null;
			File.Delete(path);
		}
	}

	// Goes to the Play Games stand-in, as Play Games is the active platform once activated.
	public static class Social
	{
		public static PlayGamesLocalUser localUser { get { return PlayGamesPlatform.Instance.localUser; } }

		public static void ShowAchievementsUI() { PlayGamesPlatform.Instance.ShowAchievementsUI(); }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			PlayGamesPlatform.Instance.ReportScore(score, board, callback);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Slider : Component
	{
		float value;
		public float normalizedValue { get { return value; } set { this.value = Math.Clamp(value, 0f, 1f); } }
	}

	public class Image : Component
	{
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Set by the host, which loads the scene asked for.
		public static Action<string> sceneRequested;

		public static void LoadScene(string sceneName) { sceneRequested?.Invoke(sceneName); }
	}
}
