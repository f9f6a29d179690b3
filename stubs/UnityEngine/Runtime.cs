// Stand-in for the Unity engine's runtime services (UnityEngine): time, input, resources,
// scene loading, quality settings and the device's information.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale = 1;
		internal static void Advance(float seconds)
		{
			unscaledDeltaTime = seconds;
			deltaTime = seconds * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { time = deltaTime = unscaledDeltaTime = 0; timeScale = 1; }
	}

	public enum KeyCode { None, Escape, LeftArrow, RightArrow, DownArrow, Z }

	public static class Input
	{
		/// <summary>The device's tilt, as the host's sensor gives it.</summary>
		public static Vector3 acceleration;
		/// <summary>True in the frame for which the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.resources.TryGetValue(path, out Object o) ? o : null; }
		public static void UnloadUnusedAssets() { }
	}

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "RacingCareer");
		public static void LoadLevelAsync(string name) { Engine.LoadLevel(name); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	/// <summary>The level names are the game's own settings: QualitySettings.txt beside the program, one a line.</summary>
	public static class QualitySettings
	{
		static string[] levelNames;
		static int level;
		public static string[] names
		{
			get { return levelNames ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "QualitySettings.txt")).Where(l => l.Trim().Length > 0).Select(l => l.Trim()).ToArray(); }
		}
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Math.Max(0, Math.Min(index, names.Length - 1)); }
	}

	public static class SystemInfo
	{
		/// <summary>The machine's graphics device, as the host sets it.</summary>
		public static string graphicsDeviceName = "";
	}
}
