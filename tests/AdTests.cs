using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Ad, Settings and the stand-ins keep static state: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Telretor.Platform.Tests
{
	public class AdTests
	{
		/// <summary>
		/// With frequency 3 the interstitial is due on every third finish, so six finishes give
		/// false, false, true, false, false, true.
		/// </summary>
		static readonly Ad.InterstitialSettings interstitialEveryThird = new Ad.InterstitialSettings { display = Ad.InterstitialDisplaySettings.STATIC, fetch = Ad.FetchSettings.FETCH, frequency = 3 };
		static readonly Ad.IncentivizedSettings incentivized = new Ad.IncentivizedSettings { display = Ad.DisplaySettings.DISPLAY, fetch = Ad.FetchSettings.FETCH };

		// Connects with every ad off, uses up what an earlier test left fetched, then connects with the game's settings.
		static void Connect (Ad.Settings ad)
		{
			Settings.vendor = Settings.Vendor.HEYZAP;
			Settings.publisher = Settings.Publisher.KETCHAPP;
			Settings.heyzapID = "test-id";
			Settings.ad = default;
			// Reset directly because the state is static, so a Disable would otherwise carry into
			// the next test.
			Ad.state = Ad.State.ENABLE;
			Ad.actions = default;
			Ad.counters = default;
			Ad.Connect ();
			Ad.Show (Ad.Type.INTERSTITIAL);
			Ad.Show (Ad.Type.INCENTIVIZED);
			Ad.Show (Ad.Type.VIDEO);

			// Set only after the clearing pass, so the second Connect fetches just what the test's
			// settings ask for.
			Settings.ad = ad;
			Ad.Connect ();
		}

		/// <summary>
		/// Swaps Console.Out for a StringWriter while run executes and restores it in finally, so
		/// an exception inside run cannot leave later tests writing into this buffer; FirebaseTests
		/// reuses it.
		/// </summary>
		internal static string Output (Action run)
		{
			TextWriter console = Console.Out;
			var output = new StringWriter ();
			Console.SetOut (output);

			try
			{
				run ();
			}
			finally
			{
				Console.SetOut (console);
			}

			return output.ToString ();
		}

		static int Count (string text, string line)
		{
			// Counts matches by splitting: n matches give n + 1 pieces, so "xAyAz" split on "A"
			// gives three pieces and a count of 2.
			return text.Split (line).Length - 1;
		}

		[Fact]
		public void Connect_FetchesInterstitialIncentivizedAndVideoWhereTheirFetchIsFetch ()
		{
			Connect (new Ad.Settings { interstitial = { display = Ad.InterstitialDisplaySettings.STATIC }, incentivized = { display = Ad.DisplaySettings.DISPLAY }, video = { display = Ad.DisplaySettings.DISPLAY } });
			// Display is set but fetch is left at its default here, and nothing becomes available.
			Assert.False (Ad.Available (Ad.Type.INTERSTITIAL) || Ad.Available (Ad.Type.INCENTIVIZED) || Ad.Available (Ad.Type.VIDEO));

			// The chained assignment sets all three fetch fields to FETCH; Connect is then called
			// again without the reset.
			Settings.ad.interstitial.fetch = Settings.ad.incentivized.fetch = Settings.ad.video.fetch = Ad.FetchSettings.FETCH;
			Assert.Contains ("Heyzap: started with test-id", Output (Ad.Connect));

			Assert.True (Ad.Available (Ad.Type.INTERSTITIAL));
			Assert.True (Ad.Available (Ad.Type.INCENTIVIZED));
			Assert.True (Ad.Available (Ad.Type.VIDEO));
		}

		[Fact]
		public void OnMenu_ShowsTheStaticBannerOnce ()
		{
			Connect (new Ad.Settings { banner = { display = Ad.BannerDisplaySettings.STATIC } });

			string output = Output (() =>
			{
				Ad.OnMenu ();
				Ad.OnGame ();
				Ad.OnMenu ();
			});

			// A STATIC banner appears at the first OnMenu and is not shown again by the OnGame or
			// the second OnMenu.
			Assert.Equal (1, Count (output, "Heyzap: banner shown"));
		}

		[Fact]
		public void OnGame_ShowsTheStaticGameBannerOnceAndNotOnTheMenu ()
		{
			Connect (new Ad.Settings { banner = { display = Ad.BannerDisplaySettings.STATIC_GAME } });

			// A STATIC_GAME banner does not appear on the menu and appears once across two OnGame
			// calls.
			Assert.DoesNotContain ("banner shown", Output (() => Ad.OnMenu ()));
			Assert.Equal (1, Count (Output (() =>
			{
				Ad.OnGame ();
				Ad.OnGame ();
			}), "Heyzap: banner shown"));
		}

		[Fact]
		public void OnFinish_ShowsTheInterstitialAtItsFrequencyOnly ()
		{
			Connect (new Ad.Settings { interstitial = interstitialEveryThird, banner = { display = Ad.BannerDisplaySettings.STATIC_FINISH } });
			var shown = new List<bool> ();

			string output = Output (() =>
			{
				for (int finish = 0; finish < 6; finish++)
				{
					// The callback receives true on the third and sixth finish, when the count
					// reaches the frequency and starts over.
					Ad.OnFinish (shown.Add);
				}
			});

			Assert.Equal (new[] { false, false, true, false, false, true }, shown);
			Assert.Equal (1, Count (output, "Heyzap: banner shown"));
			// Time scale is back at 1 after the interstitials, so showing one does not leave the
			// game paused.
			Assert.Equal (1f, Time.timeScale);
		}

		[Fact]
		public void OnFinish_TellsFalseWhenTheInterstitialIsOffOrUnavailableAndShowsItOnceAvailable ()
		{
			Connect (new Ad.Settings { interstitial = { display = Ad.InterstitialDisplaySettings.NONE, frequency = 1 } });
			var shown = new List<bool> ();
			Ad.Fetch (Ad.Type.INTERSTITIAL);
			// With display NONE, this finish tells false even though an interstitial was just
			// fetched.
			Ad.OnFinish (shown.Add);

			// Connect resets the counters and its clearing Show uses up the ad fetched above, so
			// this finish has nothing to show.
			Connect (new Ad.Settings { interstitial = { display = Ad.InterstitialDisplaySettings.STATIC, frequency = 1 } });
			Ad.OnFinish (shown.Add);

			Assert.Equal (new[] { false, false }, shown);
			// The counter is left at 1, equal to the frequency, while no interstitial could be
			// shown.
			Assert.Equal (1, Ad.counters.interstitial);

			// Past its frequency, the next finish with one available shows it.
			Ad.Fetch (Ad.Type.INTERSTITIAL);
			Ad.OnFinish (shown.Add);

			Assert.Equal (new[] { false, false, true }, shown);
			// After the show the counter is back at 0.
			Assert.Equal (0, Ad.counters.interstitial);
		}

		[Fact]
		public void RewardedAd_PausesTimeAndAudioWhileItShowsAndTellsItsResult ()
		{
			Connect (new Ad.Settings { interstitial = { display = Ad.InterstitialDisplaySettings.DYNAMIC, frequency = 3 }, incentivized = incentivized });
			var audio = new AudioSource ();
			// Two finishes are counted before the rewarded ad; the last assertion shows the
			// interstitial counter at 0 afterwards.
			Ad.OnFinish ();
			Ad.OnFinish ();
			bool? completed = null;
			// Values the callback must overwrite, so the assertions show what held while the
			// callback ran.
			float timeScale = -1;
			bool playing = true;

			Ad.Show (Ad.Type.INCENTIVIZED, result =>
			{
				completed = result;
				timeScale = Time.timeScale;
				playing = audio.isPlaying;
			});

			Assert.True (completed);
			Assert.Equal (0f, timeScale);
			Assert.False (playing);
			Assert.Equal (1f, Time.timeScale);
			Assert.True (audio.isPlaying);
			// The rewarded ad is available again right after it is used, because its fetch setting
			// is FETCH.
			Assert.True (Ad.Available (Ad.Type.INCENTIVIZED));
			Assert.Equal (0, Ad.counters.interstitial);
		}

		[Fact]
		public void InterstitialListener_TellsTrueResumesTimeAndFetchesItAgain ()
		{
			Connect (new Ad.Settings { interstitial = interstitialEveryThird });
			bool? shown = null;
			// A time scale other than 1 shows that the listener sets 1 after the interstitial
			// rather than restoring the 0.5 it found.
			Time.timeScale = 0.5f;

			Ad.Show (Ad.Type.INTERSTITIAL, result => shown = result);

			Assert.True (shown);
			Assert.Equal (1f, Time.timeScale);
			Assert.True (Ad.Available (Ad.Type.INTERSTITIAL));
		}

		[Fact]
		public void InterstitialListener_TellsFalseWhenItFails ()
		{
			Connect (new Ad.Settings { interstitial = { display = Ad.InterstitialDisplaySettings.STATIC } });
			bool? shown = null;

			Ad.Show (Ad.Type.INTERSTITIAL, result => shown = result);

			Assert.False (shown);
		}

		[Fact]
		public void Show_ShowsEachTypeThroughItsVendor ()
		{
			Connect (new Ad.Settings { video = { display = Ad.DisplaySettings.DISPLAY, fetch = Ad.FetchSettings.FETCH } });
			bool? loaded = null;

			string output = Output (() =>
			{
				Ad.Show (Ad.Type.BANNER, result => loaded = result);
				Ad.Hide (Ad.Type.BANNER);
				Ad.Show (Ad.Type.VIDEO);
				Ad.Show (Ad.Type.MEDIATIONS);
			});

			Assert.True (loaded);
			Assert.Contains ("Heyzap: banner hidden", output);
			Assert.Contains ("Heyzap: HZVideoAd shown", output);
			Assert.False (Ad.Available (Ad.Type.VIDEO));
			Assert.Contains ("Heyzap: mediation test suite shown", output);
		}

		[Fact]
		public void Promotion_TellsItsActionTheResult ()
		{
			Connect (new Ad.Settings { promotion = { display = Ad.DisplaySettings.DISPLAY } });
			var results = new List<bool> ();

			// The promotion result comes from OnPromotionSuccess or OnPromotionError, not from
			// Show; the second error arrives with no show waiting, so only two results are
			// recorded.
			Ad.Show (Ad.Type.PROMOTION, results.Add);
			Ad.OnPromotionSuccess ();
			Ad.Show (Ad.Type.PROMOTION, results.Add);
			Ad.OnPromotionError ();
			Ad.OnPromotionError ();

			Assert.Equal (new[] { true, false }, results);
		}

		[Fact]
		public void Disable_KeepsItsStateAndStopsAllButTheRewardedAd ()
		{
			Connect (new Ad.Settings { interstitial = { display = Ad.InterstitialDisplaySettings.STATIC, fetch = Ad.FetchSettings.FETCH, frequency = 1 }, incentivized = incentivized });
			bool? interstitial = null, rewarded = null, banner = null;

			string output = Output (() =>
			{
				// Disable stores 1 under states.ad and hides the banner. Afterwards the finish
				// tells false, the banner callback is never called and the rewarded ad still
				// completes.
				Ad.Disable ();
				Ad.OnFinish (result => interstitial = result);
				Ad.Show (Ad.Type.BANNER, result => banner = result);
				Ad.Show (Ad.Type.INCENTIVIZED, result => rewarded = result);
			});

			Assert.Equal (1, Storage.GetInt ("states.ad"));
			Assert.Contains ("Heyzap: banner hidden", output);
			Assert.False (interstitial);
			Assert.Null (banner);
			Assert.True (rewarded);

			// Enable writes 0 back and sets the state to ENABLE.
			Ad.Enable ();
			Assert.Equal (0, Storage.GetInt ("states.ad"));
			Assert.Equal (Ad.State.ENABLE, Ad.state);
		}
	}
}
