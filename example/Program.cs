using System;
using System.Threading;

namespace Telretor.Platform.Example
{
	// The game's part: it sets the settings, connects, plays six rounds and asks for a rewarded ad.
	public class Program
	{
		public static void Main ()
		{
			Settings.vendor = Settings.Vendor.HEYZAP;
			Settings.heyzapID = "example-heyzap-id";
			Settings.publisher = Settings.Publisher.KETCHAPP;
			// With frequency 3 and the interstitial fetched by Connect, the finishes of rounds 3
			// and 6 show it, as the tests expect.
			Settings.ad.interstitial = new Ad.InterstitialSettings { display = Ad.InterstitialDisplaySettings.STATIC, fetch = Ad.FetchSettings.FETCH, frequency = 3 };
			Settings.ad.incentivized = new Ad.IncentivizedSettings { display = Ad.DisplaySettings.DISPLAY, fetch = Ad.FetchSettings.FETCH };
			Settings.ad.banner.display = Ad.BannerDisplaySettings.STATIC;
			Settings.ad.video = new Ad.VideoSettings { display = Ad.DisplaySettings.DISPLAY, fetch = Ad.FetchSettings.FETCH };

			Firebase.Parameters.Default ("welcome", "hello from the defaults");
			Firebase.Connect ();
			Ad.Connect ();

			for (int round = 1; round <= 6; round++)
			{
				Ad.OnMenu ();
				Ad.OnGame ();
				// Every pass of the for loop shares the one round variable, so the message shows
				// its value at the time the callback runs.
				Ad.OnFinish (shown => Console.WriteLine ("Finish " + round + ": interstitial " + (shown ? "shown" : "not shown")));
			}

			Ad.Show (Ad.Type.INCENTIVIZED, completed => Console.WriteLine ("Rewarded ad: " + (completed ? "completed" : "not completed")));

			// The remote-config fetch completes on another thread; a game reads it frames later.
			Thread.Sleep (200);
			Console.WriteLine ("Remote config welcome: " + Firebase.Parameters.GetString ("welcome"));
			Firebase.Events.Send ("rounds_played", "rounds", 6);
			Console.WriteLine ("Internet: " + Internet.Status ());
		}
	}
}
