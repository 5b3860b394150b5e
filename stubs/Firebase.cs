// Stand-in for Google's Firebase SDK for Unity (Remote Config and Analytics), which is on no registry here: only the
// members that src/ calls, written from those calls. Its Remote Config server is a JSON file of key to value named by
// the environment variable FIREBASE_REMOTE_CONFIG; its Analytics writes each event as one line on the console.
// Not Google's own code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
	public class ConfigValue
	{
		public ConfigValue (string value)
		{
			StringValue = value;
		}

		public string StringValue { get; }

		public double DoubleValue => double.TryParse (StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : 0;

		public long LongValue => (long)DoubleValue;
	}

	public static class FirebaseRemoteConfig
	{
		static readonly object guard = new object ();
		static Dictionary<string, string> defaults = new Dictionary<string, string> ();
		static Dictionary<string, string> active = new Dictionary<string, string> ();
		static Dictionary<string, string> fetched;

		public static void SetDefaults (IDictionary<string, object> values)
		{
			var copy = new Dictionary<string, string> ();

			foreach (KeyValuePair<string, object> pair in values)
			{
				copy[pair.Key] = Convert.ToString (pair.Value, CultureInfo.InvariantCulture);
			}

			lock (guard)
			{
				defaults = copy;
			}
		}

		// Asks the server, the file that FIREBASE_REMOTE_CONFIG names; without one, nothing is fetched.
		public static Task FetchAsync (TimeSpan cacheExpiration)
		{
			// This stub ignores cacheExpiration. Firebase's own fetch skips the server while its
			// cache is younger than that.
			return Task.Run (() =>
			{
				string path = Environment.GetEnvironmentVariable ("FIREBASE_REMOTE_CONFIG");

				if (string.IsNullOrEmpty (path) || !File.Exists (path))
				{
					return;
				}

				var values = new Dictionary<string, string> ();

				using (JsonDocument document = JsonDocument.Parse (File.ReadAllText (path)))
				{
					foreach (JsonProperty property in document.RootElement.EnumerateObject ())
					{
						values[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString () : property.Value.GetRawText ();
					}
				}

				lock (guard)
				{
					fetched = values;
				}
			});
		}

		public static bool ActivateFetched ()
		{
			lock (guard)
			{
				if (fetched == null)
				{
					return false;
				}

				active = fetched;
				fetched = null;
				return true;
			}
		}

		public static ConfigValue GetValue (string key)
		{
			lock (guard)
			{
				return new ConfigValue (active.TryGetValue (key, out string value) || defaults.TryGetValue (key, out value) ? value : "");
			}
		}
	}
}

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public static void LogEvent (string name)
		{
			Console.WriteLine ("Firebase: event " + name);
		}

		public static void LogEvent (string name, string parameter, object value)
		{
			Console.WriteLine ("Firebase: event " + name + " " + parameter + "=" + Convert.ToString (value, CultureInfo.InvariantCulture));
		}
	}
}
