// Stand-in for the UnityEngine API (not the engine): the static services the game's scripts call. PlayerPrefs
// keeps its keys in memory for the run; Input.mousePosition is set by the host; LoadScene only records the index,
// as there are no scene files.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static double time_;

		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time => (float)time_;
		internal static double timeAsDouble => time_;

		internal static void Advance(float seconds)
		{
			unscaledDeltaTime = seconds;
			deltaTime = seconds * timeScale;
			time_ += deltaTime;
		}

		internal static void Reset()
		{
			time_ = 0;
			timeScale = 1f;
			deltaTime = 0f;
			unscaledDeltaTime = 0f;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();

		/// <summary>The keys live in memory for the run; there is no disk to write.</summary>
		public static void Save()
		{
		}
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception,
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;
		public static int targetFrameRate = -1;

		internal static void Log(object message, LogType type)
		{
			string text = message?.ToString() ?? "Null";
			Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
			logMessageReceived?.Invoke(text, "", type);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Application.Log(message, LogType.Log);
		public static void LogWarning(object message) => Application.Log(message, LogType.Warning);
	}

	public static class Screen
	{
		public static int width => 1334;
		public static int height => 750;
	}

	public static class Input
	{
		/// <summary>The pointer in screen pixels; the host sets it before it sends the mouse messages.</summary>
		public static Vector3 mousePosition;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		static int active = -1;

		/// <summary>Records the scene asked for; there are no scene files to load.</summary>
		public static void LoadScene(int sceneBuildIndex) => active = sceneBuildIndex;

		public static Scene GetActiveScene() => new Scene { buildIndex = active };

		internal static void Reset() => active = -1;
	}
}

namespace UnityEngine.UI
{
	// The scripts import this namespace and use none of its types.
	internal static class Namespace
	{
	}
}
