using System;
using System.IO;
using System.Threading;
using Xunit;

namespace Telretor.Platform.Tests
{
	public class FirebaseTests
	{
		[Fact]
		public void Parameters_ReadTheirDefaultsAfterConnect ()
		{
			// Calling Default with no arguments first clears defaults left by other tests, since
			// the store is static.
			Firebase.Parameters.Default ();
			Firebase.Parameters.Default ("defaults.name", "telretor");
			Firebase.Parameters.Default ("defaults.lives", 3);
			Firebase.Parameters.Default ("defaults.speed", 2.5);
			Firebase.Connect ();

			Assert.Equal ("telretor", Firebase.Parameters.GetString ("defaults.name"));
			Assert.Equal (3, Firebase.Parameters.GetInt ("defaults.lives"));
			Assert.Equal (2.5, Firebase.Parameters.GetDouble ("defaults.speed"));
			// 2.5 is exact in binary, so reading it as a float equals 2.5f.
			Assert.Equal (2.5f, Firebase.Parameters.GetFloat ("defaults.speed"));
		}

		[Fact]
		public void Default_ClearsTheDefaults ()
		{
			Firebase.Parameters.Default ();
			Firebase.Parameters.Default ("cleared.name", "telretor");
			Firebase.Parameters.Default ();
			Firebase.Connect ();

			// A cleared key reads as an empty string, not null.
			Assert.Equal ("", Firebase.Parameters.GetString ("cleared.name"));
		}

		[Fact]
		public void Connect_ActivatesTheFetchedValues ()
		{
			string path = Path.GetTempFileName ();
			File.WriteAllText (path, "{\"fetched.name\": \"from the server\", \"fetched.lives\": 7}");
			Environment.SetEnvironmentVariable ("FIREBASE_REMOTE_CONFIG", path);

			try
			{
				Firebase.Parameters.Default ();
				Firebase.Parameters.Default ("fetched.name", "telretor");
				Firebase.Connect ();

				// The fetch completes on another thread.
				Assert.True (SpinWait.SpinUntil (() => Firebase.Parameters.GetString ("fetched.name") == "from the server", 5000));
				Assert.Equal (7, Firebase.Parameters.GetInt ("fetched.lives"));
			}
			finally
			{
				// Unset and delete in finally so that later Connect calls do not fetch from this
				// file.
				Environment.SetEnvironmentVariable ("FIREBASE_REMOTE_CONFIG", null);
				File.Delete (path);
			}
		}

		[Fact]
		public void Events_LogEachForm ()
		{
			string output = AdTests.Output (() =>
			{
				Firebase.Events.Send ("started");
				Firebase.Events.Send ("chosen", "level", "forest");
				Firebase.Events.Send ("finished", "score", 12);
				Firebase.Events.Send ("timed", "seconds", 1.5f);
			});

			Assert.Equal (new[] { "Firebase: event started", "Firebase: event chosen level=forest", "Firebase: event finished score=12", "Firebase: event timed seconds=1.5", "" }, output.Split (Environment.NewLine));
		}
	}
}
