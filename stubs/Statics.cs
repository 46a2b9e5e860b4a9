// Stand-in for the Unity engine's static services: Time, Input, Screen, Application, SceneManager,
// PlayerPrefs (kept in a file), Resources (placeholders read from the Resources folder), and the
// small types, enums and attributes the scripts name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Both are fixed at the engine's frame time here and cannot be set, whereas Unity's
		/// fixedDeltaTime is settable.
		/// </summary>
		public static float fixedDeltaTime => Engine.FrameTime;
		public static float unscaledDeltaTime => Engine.FrameTime;
		public static float timeScale { get; set; } = 1;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static readonly HashSet<string> keys = new HashSet<string>();
		static Touch? touch;
		public static Vector3 acceleration { get; set; }
		public static bool GetKey(string name) => keys.Contains(name);
		public static bool anyKey => keys.Count > 0;
		public static int touchCount => touch.HasValue ? 1 : 0;
		public static Touch GetTouch(int index) => touch.Value;

		public static void SetKey(string name, bool down) { if (down) keys.Add(name); else keys.Remove(name); }
		public static void SetTouch(float? x) => touch = x.HasValue ? new Touch { position = new Vector2(x.Value, Screen.height / 2) } : (Touch?)null;
		internal static void Clear() { keys.Clear(); touch = null; acceleration = Vector3.zero; }
	}

	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4 }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public enum RuntimePlatform { WindowsPlayer = 2, Android = 11 }

	public class AsyncOperation
	{
		internal int sceneIndex;
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static int targetFrameRate { get; set; } = -1;
		public static int loadedLevel => Engine.SceneIndex;

		/// <summary>
		/// This only sets a flag and logs, where Unity's Quit closes a built player.
		/// </summary>
		public static void Quit()
		{
			Engine.QuitRequested = true;
			Engine.Log("quit");
		}

		/// <summary>
		/// This only logs the address, where Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) => Engine.Log("url " + url);
		public static void LoadLevel(int index) => Engine.RequestLoad(index);
		public static AsyncOperation LoadLevelAsync(int index) => Engine.pendingAsync = new AsyncOperation { sceneIndex = index };
	}

	public static class PlayerPrefs
	{
		static string path = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static Dictionary<string, string> values;

		/// <summary>The file the preferences are kept in (beside the program unless set).</summary>
		public static string FilePath
		{
			get => path;
			set { path = value; values = null; }
		}

		static Dictionary<string, string> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
		public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));
		public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : "";

		/// <summary>
		/// Each set writes the whole file at once, where Unity keeps changes until PlayerPrefs.Save
		/// or quitting.
		/// </summary>
		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	/// <summary>
	/// Loads a placeholder from Resources/PATH.prefab beside the program: one component a line, by type
	/// name, with field=value settings (such as "Collider isTrigger=true"); an empty file is a blank object.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		public static Object Load(string path, Type type)
		{
			if (!loaded.TryGetValue(path, out var prefab))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
				loaded[path] = prefab = File.Exists(file) ? Build(Path.GetFileName(path), File.ReadAllLines(file)) : null;
			}
			if (prefab == null) return null;
			return type == typeof(GameObject) ? prefab : (Object)prefab.GetComponent(type);
		}

		static GameObject Build(string name, string[] lines)
		{
			var prefab = new GameObject(name, false, false);
			foreach (var words in lines.Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 0))
			{
				var type = AppDomain.CurrentDomain.GetAssemblies()
					.Where(a => a == typeof(Component).Assembly || a.GetReferencedAssemblies().Any(n => n.Name == "UnityEngine")).Select(a => a.GetTypes().FirstOrDefault(t => t.Name == words[0]))
					.First(t => t != null && typeof(Component).IsAssignableFrom(t));
				var component = (Component)Activator.CreateInstance(type);
				component.gameObject = prefab;
				prefab.components.Add(component);
				foreach (var setting in words.Skip(1).Select(w => w.Split('=')))
				{
					var field = type.GetField(setting[0]);
					field.SetValue(component, Convert.ChangeType(setting[1], field.FieldType, CultureInfo.InvariantCulture));
				}
			}
			return prefab;
		}
	}

	public sealed class HeaderAttribute : Attribute
	{
		/// <summary>
		/// The header text is dropped here, while Unity's HeaderAttribute keeps it in its header
		/// field.
		/// </summary>
		public HeaderAttribute(string header) { }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
		public static Scene GetActiveScene() => new Scene { buildIndex = Engine.SceneIndex };
	}
}
