// Stand-in for the Unity engine's static services: input, time, screen, saved settings, the
// application, resources, immediate GUI and the log. The host sets what a device would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Ended }
	public enum KeyCode { Escape = 27 }

	/// <summary>Touches, mouseUp, keysDown and buttonsUp hold for one frame; mousePosition and
	/// acceleration stay as the host sets them.</summary>
	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool mouseUp;
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static HashSet<string> buttonsUp = new HashSet<string>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetButtonUp(string buttonName) { return buttonsUp.Contains(buttonName); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>The host sets loadedLevel when it builds a scene and reads what the scripts asked for.</summary>
	public static class Application
	{
		public static int loadedLevel;
		public static int levelRequested = -1;
		public static bool quitRequested;

		public static void LoadLevelAsync(int index) { levelRequested = index; }
		public static void Quit() { quitRequested = true; }
	}

	public static class Resources
	{
		/// <summary>What the host gives, by path, such as prefabs.</summary>
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>The host's asset, else a placeholder file Resources/path.* beside the program:
		/// .png gives a Texture2D, .wav an AudioClip, named as the file.</summary>
		public static Object Load(string path)
		{
			if (assets.TryGetValue(path, out Object asset))
				return asset;
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			string name = Path.GetFileNameWithoutExtension(file ?? "");
			switch (Path.GetExtension(file ?? "")) {
				case ".png": return new Texture2D { name = name };
				case ".wav": return new AudioClip { name = name };
				default: return null;
			}
		}
	}

	/// <summary>Nothing is drawn: each DrawTexture is written to the log with its rect and the angle of the matrix.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void DrawTexture(Rect position, Texture image)
		{
			double angle = Math.Round(Math.Atan2(matrix.m10, matrix.m00) * 180 / Math.PI, 2);
			Debug.Log("draw " + (image == null ? "" : image.name) + " " + position + " angle " + angle);
		}
	}

	public static class GUIUtility
	{
		/// <summary>Turns GUI.matrix by angle degrees about pivot.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			double r = angle * Math.PI / 180;
			float cos = (float)Math.Cos(r), sin = (float)Math.Sin(r);
			var turn = new Matrix4x4 { m00 = cos, m01 = -sin, m10 = sin, m11 = cos,
				m03 = pivot.x - cos * pivot.x + sin * pivot.y, m13 = pivot.y - sin * pivot.x - cos * pivot.y };
			GUI.matrix = turn * GUI.matrix;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
