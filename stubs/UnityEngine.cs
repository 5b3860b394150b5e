// Stand-in for the Unity engine (UnityEngine), which is on no registry here and is not rebuilt: only the members that
// src/ calls, written from those calls, so that the library runs outside Unity's editor. Not Unity's own code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class RangeAttribute : Attribute
	{
		public readonly float min;
		public readonly float max;

		public RangeAttribute (float min, float max)
		{
			this.min = min;
			this.max = max;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	// Every object made is live, as in Unity until it is destroyed.
	public class Object
	{
		internal static readonly List<Object> live = new List<Object> ();

		public Object ()
		{
			lock (live)
			{
				live.Add (this);
			}
		}
	}

	public class AudioSource : Object
	{
		// Plays from the start, as Unity's playOnAwake does.
		public bool isPlaying { get; private set; } = true;

		public void Pause ()
		{
			isPlaying = false;
		}

		public void UnPause ()
		{
			isPlaying = true;
		}
	}

	public static class Resources
	{
		public static Object[] FindObjectsOfTypeAll (Type type)
		{
			Object[] found;

			lock (Object.live)
			{
				found = Object.live.Where (type.IsInstanceOfType).ToArray ();
			}

			Array typed = Array.CreateInstance (type, found.Length);
			Array.Copy (found, typed, found.Length);
			return (Object[])typed;
		}
	}

	// Kept per program, as Unity keeps them per product, in a file outside the project.
	public static class PlayerPrefs
	{
		static readonly string path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "unity3d", Assembly.GetEntryAssembly ()?.GetName ().Name ?? "Unity", "PlayerPrefs.json");

		static readonly Dictionary<string, int> values = File.Exists (path) ? JsonSerializer.Deserialize<Dictionary<string, int>> (File.ReadAllText (path)) : new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		/// <summary>
		/// In this stub only Save writes the file. Unity also saves PlayerPrefs when the
		/// application quits.
		/// </summary>
		public static void Save ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.WriteAllText (path, JsonSerializer.Serialize (values));
		}
	}
}
