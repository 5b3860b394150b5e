using System.Collections.Generic;
using UnityEngine;
using Firebase.RemoteConfig;
using Firebase.Analytics;

namespace Telretor.Platform
{
    public class Firebase
	{
		[System.Serializable]
		public struct Settings
		{
			public List <ParametersValue> defaultValues;
		}

		[System.Serializable]
		public struct ParametersValue
		{
			public string key;
			public string value;
		}

        // DEFAULT

        public static void Connect()
		{
			Firebase.Parameters.Update ();
		}

		// CLASS

		public class Parameters
		{
			public static string GetString (string key)
			{
				return FirebaseRemoteConfig.GetValue (key).StringValue;
			}

			public static int GetInt (string key)
			{
				// The long is narrowed to int, so values beyond int range wrap in the default
				// unchecked context.
				return (int)FirebaseRemoteConfig.GetValue (key).LongValue;
			}

			public static double GetDouble (string key)
			{
				return FirebaseRemoteConfig.GetValue (key).DoubleValue;
			}

			public static float GetFloat (string key)
			{
				// Narrowing to float drops precision beyond about seven digits.
				return (float)FirebaseRemoteConfig.GetValue (key).DoubleValue;
			}

			public static void Default ()
			{
				parameters.Clear ();
			}

			public static void Default (string key, object value)
			{
				// Dictionary.Add throws on a key already present; call Default() first to start
				// over.
				parameters.Add (key, value);
			}

			public static void Update ()
			{
				// Defaults must be registered through Default before this, so that reads made
				// before activation fall back to them.
				FirebaseRemoteConfig.SetDefaults (parameters);
				// A zero cache expiration asks for fresh values on every call; activation runs
				// once the task has finished, including faulted or canceled tasks.
				FirebaseRemoteConfig.FetchAsync (System.TimeSpan.Zero).ContinueWith (delegate (System.Threading.Tasks.Task task)
				{
					if (task.IsCompleted)
					{
						FirebaseRemoteConfig.ActivateFetched ();
					}
				});
			}
		
			/// <summary>
			/// Static, so it is shared and persists until Default() clears it.
			/// </summary>
			static Dictionary <string, object> parameters = new Dictionary <string, object> ();
		}

		public class Events
		{
			/// <summary>
			/// Event the specified name.
			/// </summary>
			/// <returns>Nothing</returns>
			/// <param name="name">Name.</param>

			public static void Send(string name)
			{
				FirebaseAnalytics.LogEvent (name);
			}

			/// <summary>
			/// Event the specified name, parameter and value.
			/// </summary>
			/// <returns>Nothing</returns>
			/// <param name="name">Name.</param>
			/// <param name="parameter">Parameter.</param>
			/// <param name="value">Value.</param>

			public static void Send (string name, string parameter, string value)
			{
				FirebaseAnalytics.LogEvent (name, parameter, value);
			}

			/// <summary>
			/// Event the specified name, parameter and value.
			/// </summary>
			/// <returns>Nothing</returns>
			/// <param name="name">Name.</param>
			/// <param name="parameter">Parameter.</param>
			/// <param name="value">Value.</param>

			public static void Send (string name, string parameter, int value)
			{
				FirebaseAnalytics.LogEvent (name, parameter, value);
			}

			/// <summary>
			/// Event the specified name, parameter and value.
			/// </summary>
			/// <returns>Nothing</returns>
			/// <param name="name">Name.</param>
			/// <param name="parameter">Parameter.</param>
			/// <param name="value">Value.</param>

			public static void Send (string name, string parameter, float value)
			{
				FirebaseAnalytics.LogEvent (name, parameter, value);
			}
		}
	}
}
