// Stand-in for the Unity engine (UnityEngine), which can't run here: its values, settings, assets and
// services that the scripts call, under Unity's names. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Equality is exact here, where Unity's == on vectors allows a small tolerance.
	/// </summary>
	public record struct Vector2(float x, float y)
	{
		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public class HideInInspector : Attribute { }

	/// <summary>Kept in a file under Application.persistentDataPath, written by Save and when the program quits.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs;
		static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save(); }
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Prefs
		{
			get
			{
				return prefs ??= File.Exists(FilePath)
					? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
					: new Dictionary<string, int>();
			}
		}

		/// <summary>
		/// Only ints are kept, with no float or string keys as in Unity; the file is read once, on
		/// first use.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void DeleteAll() { Prefs.Clear(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		/// <summary>
		/// An unknown path throws KeyNotFoundException here, where Unity returns null.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			GameObject prefab = Engine.prefabs[path];
			return prefab as T ?? prefab.GetComponent<T>();
		}
	}

	/// <summary>LoadLevel only records the level: no scene is loaded.</summary>
	public static class Application
	{
		public static int loadedLevel { get; private set; }
		public static string persistentDataPath { get { return Path.Combine(AppContext.BaseDirectory, "persistentData"); } }
		public static void LoadLevel(int index) { loadedLevel = index; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>Plays nothing, but keeps each clip it was asked to play unless muted.</summary>
	public class AudioSource : Behaviour
	{
		public bool mute;
		public List<AudioClip> played { get; } = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { if (!mute) played.Add(clip); }
	}

	public class AudioClip : Object { public float length; }
	public class Sprite : Object { }
	public class Texture2D : Object { }
	public class ScriptableObject : Object { }
	public class Animator : Behaviour { }
}
