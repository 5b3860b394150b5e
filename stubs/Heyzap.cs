// Stand-in for Heyzap's ad SDK, which is on no registry here; an ad service is not rebuilt. Only the members that src/
// calls, written from those calls: a fetch makes one ad of its kind available, a show uses it up and tells the listener
// what the SDK tells, and each start, test suite and ad shown or hidden prints one line. Not Heyzap's own code.
using System;

namespace Heyzap
{
	public class HeyzapAds
	{
		public static void Start (string publisherID, int options)
		{
			Console.WriteLine ("Heyzap: started with " + publisherID);
		}

		public static void ShowMediationTestSuite ()
		{
			Console.WriteLine ("Heyzap: mediation test suite shown");
		}
	}

	public class HZBannerShowOptions
	{
		public string Position;
	}

	public class HZBannerAd
	{
		static Action<string, string> listener;

		public static void SetDisplayListener (Action<string, string> listener)
		{
			HZBannerAd.listener = listener;
		}

		public static void ShowWithOptions (HZBannerShowOptions options)
		{
			Console.WriteLine ("Heyzap: banner shown at " + options.Position);
			listener?.Invoke ("loaded", "default");
		}

		public static void Hide ()
		{
			Console.WriteLine ("Heyzap: banner hidden");
		}
	}

	// A kind of full-screen ad: whether one is fetched, who listens and what a show tells; a rewarded ad also tells its result.
	public class HZFullScreenAd<T>
	{
		static readonly string[] shown = typeof (T) == typeof (HZIncentivizedAd) ? new[] { "show", "incentivized_result_complete", "hide" } : new[] { "show", "hide" };
		static bool available;
		static Action<string, string> listener;

		public static void SetDisplayListener (Action<string, string> listener)
		{
			HZFullScreenAd<T>.listener = listener;
		}

		public static void Fetch ()
		{
			// This stub makes the ad available at once. Heyzap fetches over the network, so the ad
			// becomes available later.
			available = true;
		}

		public static bool IsAvailable ()
		{
			return available;
		}

		public static void Show ()
		{
			if (!available)
			{
				listener?.Invoke ("failed", "default");
				return;
			}

			available = false;
			Console.WriteLine ("Heyzap: " + typeof (T).Name + " shown");

			foreach (string state in shown)
			{
				listener?.Invoke (state, "default");
			}
		}
	}

	public class HZInterstitialAd : HZFullScreenAd<HZInterstitialAd>
	{
	}

	public class HZIncentivizedAd : HZFullScreenAd<HZIncentivizedAd>
	{
	}

	public class HZVideoAd : HZFullScreenAd<HZVideoAd>
	{
	}
}
