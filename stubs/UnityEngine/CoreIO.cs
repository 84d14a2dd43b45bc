// Stand-in for Unity's services: Debug, Application, Random, PlayerPrefs, Resources/TextAsset, WWW/WWWForm, Input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static partial class Debug
	{
		static string Text(object m) { return m == null ? "Null" : m.ToString(); }
		public static void Log(object message) { Console.Out.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + Text(message)); }
		public static void LogError(object message) { Console.Out.WriteLine("Error: " + Text(message)); }
		public static void LogException(Exception exception) { Console.Out.WriteLine("Exception: " + exception); }
	}

	public enum RuntimePlatform { OSXEditor = 0, IPhonePlayer = 8, Android = 11 }

	public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23 }

	public static partial class Application
	{
		/// <summary>
		/// Fixed to Android here, whatever the host runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		// As on Android: <data>/files, so the game's files, kept one folder up, land in Engine.DataPath.
		public static string persistentDataPath
		{
			get { string p = Engine.DataPath.TrimEnd('/') + "/files"; Directory.CreateDirectory(p); return p; }
		}
		public static string dataPath { get { return Engine.DataPath.TrimEnd('/') + "/base.apk"; } }
		/// <summary>
		/// Stored only; each frame here advances time by Engine.FrameTime.
		/// </summary>
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Fixed to English here, not read from the host's settings.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		/// <summary>
		/// Only sets the flag the host reads; OnApplicationQuit and the PlayerPrefs save come from
		/// Engine.Quit.
		/// </summary>
		public static void Quit() { Engine.QuitRequested = true; }
		/// <summary>
		/// Only logs the address; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void LoadLevel(string name) { Engine.PendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name) { Engine.PendingLevel = name; return new AsyncOperation(); }
		public static float GetStreamProgressForLevel(string levelName) { return 1f; }
	}

	public static partial class Random
	{
		static System.Random s_rng = new System.Random();
		public static void InitState(int seed) { s_rng = new System.Random(seed); }
		public static float value { get { return (float)s_rng.Next(0, 16777217) / 16777216f; } }
		public static int Range(int min, int max) { return max <= min ? min : s_rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}

	public static partial class PlayerPrefs
	{
		static Dictionary<string, string[]> s_prefs;

		static string FilePath { get { return Path.Combine(Engine.DataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, string[]> Prefs
		{
			get
			{
				if (s_prefs == null)
					s_prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)) : new Dictionary<string, string[]>();
				return s_prefs;
			}
		}
		static string Get(string key, string type)
		{
			string[] v;
			return Prefs.TryGetValue(key, out v) && v[0] == type ? v[1] : null;
		}
		internal static void Unload() { s_prefs = null; }

		public static void SetInt(string key, int value) { Prefs[key] = new[] { "i", value.ToString(System.Globalization.CultureInfo.InvariantCulture) }; }
		public static void SetString(string key, string value) { Prefs[key] = new[] { "s", value ?? "" }; }
		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "i"); return v == null ? defaultValue : int.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, "s") ?? defaultValue; }
		public static void DeleteAll() { Prefs.Clear(); }
		public static void Save()
		{
			if (s_prefs == null) return;
			Directory.CreateDirectory(Engine.DataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(s_prefs));
		}
	}

	public partial class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	// The game's resources are its text files.
	public static partial class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(Engine.ResourcesPath, path + ".txt");
			if (!File.Exists(file)) return null;
			return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
		}
	}

	public partial class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
	}

	// The request is made at once and synchronously, so the WWW is done when the constructor returns
	// (a coroutine yielding it goes on next frame).
	public partial class WWW
	{
		/// <summary>
		/// Requests give up after five seconds here; Unity's WWW has no timeout.
		/// </summary>
		static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

		public string text { get; private set; }
		public string error { get; private set; }

		public WWW(string url) { Send(new HttpRequestMessage(HttpMethod.Get, url)); }
		public WWW(string url, WWWForm form)
		{
			Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.fields) });
		}

		void Send(HttpRequestMessage request)
		{
			text = "";
			try
			{
				using (HttpResponseMessage res = s_client.Send(request))
				{
					text = Encoding.UTF8.GetString(res.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult());
					if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception ex) { error = ex is OperationCanceledException ? "Request timeout" : ex.Message; }
		}
	}

	public partial struct Touch
	{
		public Vector2 position;
	}

	public enum KeyCode { Escape = 27, UpArrow = 273 }

	// Keys come from Engine.PressKey and are held for one frame; there are no touches.
	public static partial class Input
	{
		internal static HashSet<KeyCode> s_now = new HashSet<KeyCode>(), s_next = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return s_now.Contains(key); }
		// By Unity's key name; the game names only "up", the up arrow.
		public static bool GetKey(string name)
		{
			// Any other name throws, even key names Unity knows.
			if (name != "up") throw new ArgumentException("Input Key named: " + name + " is unknown");
			return GetKey(KeyCode.UpArrow);
		}
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
	}
}
