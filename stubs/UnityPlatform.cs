// Stand-in for the Unity engine's platform services: Application, PlayerPrefs (a JSON file in
// persistentDataPath), Resources, Social (sign-in, scores and achievements; it signs in and prints),
// and the Android Java bridge (keeps the calls; startActivity prints the intent it was handed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static string s_DataPath;

		/// <summary>Set by the environment variable PERSISTENT_DATA_PATH, or by the host.</summary>
		public static string persistentDataPath {
			get {
				if (s_DataPath == null) {
					s_DataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
					if (string.IsNullOrEmpty(s_DataPath))
						s_DataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ballgame");
				}
				return s_DataPath;
			}
			set { s_DataPath = value; }
		}

		public static int targetFrameRate { get; set; }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void LoadLevel(int index) => Engine.LoadScene(index);
		public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);

		public static void Quit()
		{
			Console.WriteLine("[Application] Quit");
			Engine.QuitRequested = true;
		}

		static readonly byte[] s_BlankPng = Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/x8AAwMCAO+ip1sAAAAASUVORK5CYII=");

		/// <summary>Writes a blank PNG; there is no renderer.</summary>
		public static void CaptureScreenshot(string filename)
		{
			Directory.CreateDirectory(persistentDataPath);
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), s_BlankPng);
			Console.WriteLine("[Screenshot] " + filename);
		}
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store s_Store;

		static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

		static Store Data {
			get {
				if (s_Store == null)
					s_Store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				return s_Store;
			}
		}

		internal static void Reload() => s_Store = null;

		public static bool HasKey(string key) => Data.Ints.ContainsKey(key) || Data.Strings.ContainsKey(key);
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Data.Ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) { Data.Strings.Remove(key); Data.Ints[key] = value; }
		public static string GetString(string key) => Data.Strings.TryGetValue(key, out string v) ? v : string.Empty;
		public static void SetString(string key, string value) { Data.Ints.Remove(key); Data.Strings[key] = value; }
		public static void DeleteKey(string key) { Data.Ints.Remove(key); Data.Strings.Remove(key); }

		/// <summary>
		/// Only Save writes the file; Unity also writes PlayerPrefs to disk when the application
		/// quits, so changes not saved before Quit are lost here.
		/// </summary>
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.LoadResource(path);
		public static T Load<T>(string path) where T : Object => Engine.LoadResource(path) as T;
	}

	/// <summary>Sign-in succeeds; scores and achievement progress are kept and printed.</summary>
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Console.WriteLine("[Social] signed in");
				callback?.Invoke(true);
			}
		}

		public static ILocalUser localUser { get; } = new LocalUser();
		static readonly Dictionary<string, long> s_Scores = new Dictionary<string, long>();
		static readonly Dictionary<string, double> s_Progress = new Dictionary<string, double>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			s_Scores[board] = score;
			Console.WriteLine("[Social] score " + score + " to " + board);
			callback?.Invoke(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			s_Progress[achievementID] = progress;
			Console.WriteLine("[Social] achievement " + achievementID + " " + progress + "%");
			callback?.Invoke(true);
		}

		public static void ShowLeaderboardUI() => Console.WriteLine("[Social] leaderboard screen opened");
		public static void ShowAchievementsUI() => Console.WriteLine("[Social] achievements screen opened");
	}

	/// <summary>Keeps the calls made on it; startActivity prints the intent it was handed.</summary>
	public class AndroidJavaObject
	{
		readonly string m_Name;
		readonly List<string> m_Calls = new List<string>();

		public AndroidJavaObject(string className, params object[] args) { m_Name = className + Args(args); }

		static string Args(object[] args) => args.Length == 0 ? "" : "(" + string.Join(", ", args.Select(a => a?.ToString() ?? "null")) + ")";

		public void Call(string method, params object[] args)
		{
			if (method == "startActivity") Console.WriteLine("[Android] startActivity " + Args(args));
			m_Calls.Add(method + Args(args));
		}

		public T Call<T>(string method, params object[] args)
		{
			Call(method, args);
			// Returns this object cast to T rather than a Java result, so a call asking for a
			// string or number throws InvalidCastException; Unity returns the method's return
			// value.
			return (T)(object)this;
		}

		public T CallStatic<T>(string method, params object[] args) => (T)(object)new AndroidJavaObject(method, args);

		public T GetStatic<T>(string field)
		{
			// A string field gives back its own name, and any other type a new object named after
			// the field; Unity reads the field's value.
			if (typeof(T) == typeof(string)) return (T)(object)field;
			return (T)(object)new AndroidJavaObject(field);
		}

		public override string ToString() => m_Name + (m_Calls.Count == 0 ? "" : "{" + string.Join(", ", m_Calls) + "}");
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
