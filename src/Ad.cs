using UnityEngine;
using System;
using Telretor.Audio;

namespace Telretor.Platform
{
    public class Ad
    {
		public static State state = (State)Storage.GetInt ("states.ad");

		public static Counters counters;
		public static Actions actions;

		public enum Type {NONE, MEDIATIONS, PROMOTION, SQUARE, BANNER, INTERSTITIAL, INCENTIVIZED, VIDEO}
		public enum State {ENABLE, DISABLE}
		public enum DisplaySettings {NONE, DISPLAY, CUSTOM}
		public enum InterstitialDisplaySettings {NONE, STATIC, DYNAMIC}
		public	enum FetchSettings {NONE, FETCH}
		public	enum BannerDisplaySettings {NONE, STATIC, STATIC_GAME, STATIC_FINISH, STATIC_TUTORIAL, DYNAMIC}

		[Serializable]
		public struct Settings
		{
			public InterstitialSettings interstitial;
			public IncentivizedSettings incentivized;
			public VideoSettings		video;
			public BannerSettings		banner;
			public PromotionSettings	promotion;
			public SquareSettings		square;
		}

		[Serializable]
		public struct InterstitialSettings
		{
			public InterstitialDisplaySettings	display;
			public FetchSettings 				fetch;

			[Range (1, 10)]
			public int							frequency;
		}

		[Serializable]
		public struct VideoSettings
		{
			public DisplaySettings 	display;
			public FetchSettings 	fetch;
		}

		[Serializable]
		public struct IncentivizedSettings
		{
			public DisplaySettings 	display;
			public FetchSettings 	fetch;
		}

		[Serializable]
		public struct BannerSettings
		{
			public BannerDisplaySettings	display;
		}

		[Serializable]
		public struct PromotionSettings
		{
			public DisplaySettings display;
		}
		[Serializable]
		public struct SquareSettings
		{
			public DisplaySettings display;

			[Range (1, 10)]
			public int frequency;
		}

		public struct Counters
		{
			public int interstitial;
			public int banner;
			public int square;
		}

		public struct Actions
		{
			public Action<bool> banner;
			public Action<bool> interstitial;
			public Action<bool> incentivized;
			public Action<bool> promotion;
		}

		public static void OnMenu(Action<bool> action = null)
		{
			switch (Telretor.Settings.GetPromotionDisplay ())
			{
			case DisplaySettings.NONE:
				break;
			case DisplaySettings.DISPLAY:
				Fetch (Type.PROMOTION);
				Show (Type.PROMOTION);
				break;
            }

			switch(Telretor.Settings.GetBannerDisplay())
			{
			case BannerDisplaySettings.NONE:
				break;
			case BannerDisplaySettings.DYNAMIC:
				break;
			case BannerDisplaySettings.STATIC:

				if (counters.banner == 0) 
                {
					Show (Ad.Type.BANNER);
				}

				break;
			case BannerDisplaySettings.STATIC_GAME:
				break;
			case BannerDisplaySettings.STATIC_FINISH:
				break;
			case BannerDisplaySettings.STATIC_TUTORIAL:
				break;
            }
        }

		public static void OnGame (Action<bool> action = null)
		{
			switch (Telretor.Settings.GetPromotionDisplay ()) {
			case DisplaySettings.NONE:
				break;
			case DisplaySettings.DISPLAY:
				Hide (Type.PROMOTION);
				break;
            }

			switch(Telretor.Settings.GetBannerDisplay())
			{
			case BannerDisplaySettings.NONE:
				break;
			case BannerDisplaySettings.DYNAMIC:
				break;
			case BannerDisplaySettings.STATIC:
				break;
			case BannerDisplaySettings.STATIC_GAME:

				if (counters.banner == 0)
				{
					Show (Ad.Type.BANNER);
				}

				break;
			case BannerDisplaySettings.STATIC_FINISH:
				break;
			case BannerDisplaySettings.STATIC_TUTORIAL:
				break;
            }
        }

		public static void OnFinish(Action<bool> action = null)
		{
            counters.interstitial++;
			counters.square++;

			switch (Telretor.Settings.GetPromotionDisplay())
			{
			case DisplaySettings.NONE:
				break;
			case DisplaySettings.DISPLAY:
				break;
            }

			switch (Telretor.Settings.GetSquareDisplay ()) 
            {
			case DisplaySettings.NONE:
				break;
			case DisplaySettings.DISPLAY:

				if (counters.square == Telretor.Settings.GetSquareFrequency () - 1)
				{
					Fetch (Type.SQUARE);
				}

				if(counters.square >= Telretor.Settings.GetSquareFrequency () && Available (Type.SQUARE))
				{
					counters.square = 0;
					Show (Ad.Type.SQUARE, 3, 8.4);
				}

				break;
			}

			switch(Telretor.Settings.GetBannerDisplay())
			{
			case BannerDisplaySettings.NONE:
				break;
			case BannerDisplaySettings.DYNAMIC:
				break;
			case BannerDisplaySettings.STATIC:
				break;
			case BannerDisplaySettings.STATIC_GAME:
				break;
			case BannerDisplaySettings.STATIC_FINISH:

				if (counters.banner == 0) 
				{
					Show (Ad.Type.BANNER);
				}

				break;
			case BannerDisplaySettings.STATIC_TUTORIAL:
				break;
            }

			if (state == State.ENABLE)
			{
				switch (Telretor.Settings.GetInterstitialDisplay()) 
				{
				case InterstitialDisplaySettings.NONE:

					if (action != null)
					{
						action (false);
					}

					break;
				case InterstitialDisplaySettings.STATIC:
				case InterstitialDisplaySettings.DYNAMIC:

					if (counters.interstitial >= Telretor.Settings.GetInterstitialFrequency())
					{
						if (Available(Ad.Type.INTERSTITIAL))
						{							
							counters.interstitial = 0;

							Show (Ad.Type.INTERSTITIAL, (bool state) =>
							{
								if (action != null)
								{
									action (state);
								}
							});
						}
						else
						{
							if (action != null)
							{
								action (false);
							}
						}
					}
					else
					{
						if (action != null)
						{
							action (false);
						}
					}

					break;
                }
			}
			else
			{
				if (action != null)
				{
					action (false);
				}
			}
        }

        /// <summary>
        /// Events
        /// </summary>

        public static void OnPromotionSuccess()
		{
			if (actions.promotion != null) 
			{
				actions.promotion (true);
				actions.promotion = null;
			}
		}

		public static void OnPromotionError()
		{
			if (actions.promotion != null) 
			{
				actions.promotion (false);
				actions.promotion = null;
			}
		}

		private static void OnBannerSuccess()
		{			
			if (actions.banner != null)
			{
				actions.banner (true);
				actions.banner = null;
			}
		}

		private static void OnBannerError ()
		{
			if (actions.banner != null)
			{
				actions.banner (false);
				actions.banner = null;
			}
		}

		private static void OnIncentivizedSuccess()
		{
			switch (Telretor.Settings.GetInterstitialDisplay()) 
			{
			case InterstitialDisplaySettings.NONE:
				break;
			case InterstitialDisplaySettings.DYNAMIC:

				counters.interstitial = 0;
				break;
			case InterstitialDisplaySettings.STATIC:
				break;
			}

			switch (Telretor.Settings.GetIncentivizedDisplay ())
			{
			case DisplaySettings.NONE:
				break;
			case DisplaySettings.DISPLAY:

				switch (Telretor.Settings.GetIncentivizedFetch ())
				{
				case FetchSettings.NONE:
					break;
				case FetchSettings.FETCH:
					Fetch (Type.INCENTIVIZED);
					break;
				}

				break;
			}

			if (actions.incentivized != null)
			{
				actions.incentivized (true);
				actions.incentivized = null;
			}
		}

		private static void OnIncentivizedError ()
		{
			if (actions.incentivized != null)
			{
				actions.incentivized (false);
				actions.incentivized = null;
			}
		}

		private static void OnInterstitialSuccess()
		{
			if (actions.interstitial != null)
			{
				actions.interstitial (true);
				actions.interstitial = null;
			}

			switch (Telretor.Settings.GetInterstitialDisplay()) 
			{
			case InterstitialDisplaySettings.NONE:
				break;
			case InterstitialDisplaySettings.STATIC:
			case InterstitialDisplaySettings.DYNAMIC:

				switch (Telretor.Settings.GetInterstitialFetch()) 
				{
				case FetchSettings.NONE:
					break;
				case FetchSettings.FETCH:
					Fetch (Type.INTERSTITIAL);
					break;
				}

				break;
			}
		}

		private static void OnInterstitialError()
		{
			if (actions.interstitial != null)
			{
				actions.interstitial (false);
				actions.interstitial = null;
			}
		}

		private static void OnPause (bool audio = false)
		{
			Time.timeScale = 0;

			if (audio)
			{
				foreach (AudioSource a in Resources.FindObjectsOfTypeAll (typeof (AudioSource)) as AudioSource[])
				{
					a.Pause ();
				}
			}
		}

		private static void OnResume (bool audio = false)
		{
			Time.timeScale = 1;

			if (audio)
			{
				switch(Music.state)
				{
				case Music.State.NONE:

					foreach (AudioSource a in Resources.FindObjectsOfTypeAll (typeof (AudioSource)) as AudioSource[])
					{
						a.UnPause ();
					}

					break;
                }
            }
        }

		/// <summary>
		/// Platform
		/// </summary>

		public static void Connect()
		{
			counters.interstitial = 0;
			counters.banner = 0;

			switch(Telretor.Settings.GetVendor())
			{
			case Telretor.Settings.Vendor.HEYZAP:

				#if UNITY_ANDROID || UNITY_IOS

				Heyzap.HeyzapAds.Start (Telretor.Settings.GetHeyzapID (), 1);

				Heyzap.HZBannerAd.SetDisplayListener (delegate (string state, string tag)
				{
					if (state.Equals ("loaded"))
					{
						OnBannerSuccess ();
					}

					if (state.Equals ("error"))
					{
						OnBannerError ();
					}
				});

				Heyzap.HZInterstitialAd.SetDisplayListener (delegate (string state, string tag)
				{
					if (state.Equals ("show"))
					{
						OnInterstitialSuccess ();
						OnPause ();
					}

					if (state.Equals ("hide"))
					{
						OnInterstitialSuccess ();
						OnResume ();
					}

					if (state.Equals ("failed"))
					{
						OnInterstitialError ();
					}

					if (state.Equals ("audio_starting"))
					{
						OnPause (true);
					}

					if (state.Equals ("audio_finished"))
					{
						OnResume (true);
					}
                });

				Heyzap.HZIncentivizedAd.SetDisplayListener (delegate (string state, string tag)
				{
					if (state.Equals ("show"))
					{
						OnPause (true);
					}

					if (state.Equals ("hide"))
					{
						OnResume (true);
					}

					if (state.Equals ("incentivized_result_complete"))
					{
						OnIncentivizedSuccess ();
					}

					if (state.Equals ("incentivized_result_incomplete"))
					{
						OnIncentivizedError ();
					}
				});

				#endif
                break;
            }

            OnInterstitialSuccess ();
			OnIncentivizedSuccess ();
			OnBannerSuccess ();

			switch (Telretor.Settings.GetVideoDisplay ())
			{
			case DisplaySettings.NONE:
				break;
			case DisplaySettings.DISPLAY:
				switch (Telretor.Settings.GetVideoFetch ())
				{
				case FetchSettings.NONE:
					break;
				case FetchSettings.FETCH:
					Fetch (Type.VIDEO);
					break;
				}
				break;
			}
        }

		public static void Enable ()
		{
			state = State.ENABLE;
			Save ();
		}

		public static void Disable ()
		{
			Hide (Type.BANNER);

			state = State.DISABLE;
			Save ();
		}

		protected static void Save()
		{
			Storage.SetInt ("states.ad", (int)state);
			Storage.Save ();
		}
						
		public static void Show(Type type, Action <bool> action = null)
		{
			switch (type) 
			{
			case Type.MEDIATIONS:
				ShowMediations ();
				break;
			case Type.PROMOTION:

				if (state == State.ENABLE)
				{
					ShowPromotion (action);
				}

				break;
			case Type.SQUARE:

				if (state == State.ENABLE)
				{
					ShowSquare ();
				}

				break;
			case Type.BANNER:

				if (state == State.ENABLE)
				{
					ShowBanner (action);
				}

				break;
			case Type.INTERSTITIAL:

				if (state == State.ENABLE)
				{
					ShowInterstitial (action);
				}

				break;
			case Type.INCENTIVIZED:
				ShowIncentivized (action);
				break;
			case Type.VIDEO:

				if (state == State.ENABLE)
				{
					ShowVideo ();
				}

				break;
            }
        }

		public static void Show (Type type, double x, double y)
		{
			switch (type) 
			{
			case Type.SQUARE:

				if (state == State.ENABLE)
				{
					ShowSquare (x, y);
				}

				break;
            }
        }

		public static void Hide(Type type)
		{
			switch (type) 
			{
			case Type.MEDIATIONS:
				HideMediations ();
				break;
			case Type.PROMOTION:
				HidePromotion ();
				break;
			case Type.SQUARE:
				HideSquare ();
				break;
			case Type.BANNER:
				HideBanner ();
				break;
			case Type.INTERSTITIAL:
				HideInterstitial ();
				break;
			case Type.INCENTIVIZED:
				HideIncentivized ();
				break;
			case Type.VIDEO:
				HideVideo ();
				break;
            }
        }

		public static void Fetch(Type type)
		{
			switch (type) 
			{
			case Type.PROMOTION:

				if (state == State.ENABLE)
				{
					FetchPromotion ();
				}

				break;
			case Type.SQUARE:

				if (state == State.ENABLE)
				{
					FetchSquare ();
				}

				break;
			case Type.BANNER:

				if (state == State.ENABLE)
				{
					FetchBanner ();
				}

				break;
			case Type.INTERSTITIAL:

				if (state == State.ENABLE)
				{
					FetchInterstitial ();
				}

				break;
			case Type.INCENTIVIZED:
				FetchIncentivized ();
				break;
			case Type.VIDEO:

				if (state == State.ENABLE)
				{
					FetchVideo ();
				}

				break;
            }
        }

		public static bool Available(Type type)
		{
			switch (type) 
			{
			case Type.MEDIATIONS:
				return true;
			case Type.PROMOTION:
				return IsPromotionAvailable();
			case Type.SQUARE:
				return IsSquareAvailable();
			case Type.BANNER:
				return IsBannerAvailable();
			case Type.INTERSTITIAL:
				return IsInterstitialAvailable();
			case Type.INCENTIVIZED:
				return IsIncentivizedAvailable();
			case Type.VIDEO:
				return IsVideoAvailable();
            }

			return false;
		}

		public static bool Display(Type type)
		{
			switch (type) 
			{
			case Type.MEDIATIONS:
				return false;
			case Type.PROMOTION:
				return false;
			case Type.SQUARE:
				return counters.square == 0;
			case Type.BANNER:
				return false;
			case Type.INTERSTITIAL:
				return false;
			case Type.INCENTIVIZED:
				return false;
			case Type.VIDEO:
				return false;
            }

			return false;
		}

		private static void ShowMediations()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:

				#if UNITY_ANDROID || UNITY_IOS

				Heyzap.HeyzapAds.ShowMediationTestSuite ();

				#endif
                break;
            }
        }

		private static void ShowPromotion(Action <bool> action)
		{
			actions.promotion = action;

			switch (Telretor.Settings.GetPublisher ())
			{
			case Telretor.Settings.Publisher.KETCHAPP:

				#if UNITY_ANDROID || UNITY_IOS
				Ketchapp.ShowPromotion ();
				#endif
                break;
            }
        }

		private static void ShowSquare(double x = 0, double y = 0)
		{
			switch (Telretor.Settings.GetSquareDisplay ())
			{
			case DisplaySettings.NONE:
				break;
			case DisplaySettings.DISPLAY:

				switch (Telretor.Settings.GetPublisher ())
				{
				case Telretor.Settings.Publisher.KETCHAPP:

					#if UNITY_ANDROID || UNITY_IOS
					Ketchapp.ShowSquare (x, y);
					#endif
                    break;
                }

				break;
            }
        }

		private static void ShowBanner(Action <bool> action)
		{
			counters.banner++;
			actions.banner = action;

			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:
				
				#if UNITY_ANDROID || UNITY_IOS

				Heyzap.HZBannerAd.ShowWithOptions(new Heyzap.HZBannerShowOptions() { Position = "bottom" });
				   
				#endif
                break;
            }
        }

		private static void ShowInterstitial(Action <bool> action)
		{
			actions.interstitial = action;

			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:
				
				#if UNITY_ANDROID || UNITY_IOS

				Heyzap.HZInterstitialAd.Show ();
				#endif
                break;
            }
        }

		private static void ShowIncentivized(Action <bool> action)
		{
			actions.incentivized = action;

			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:
				
				#if UNITY_ANDROID || UNITY_IOS

				Heyzap.HZIncentivizedAd.Show ();
				#endif
                break;
            }
        }

		private static void ShowVideo()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:

				#if UNITY_ANDROID || UNITY_IOS

				Heyzap.HZVideoAd.Show ();
				#endif
                break;
            }
        }

		private static void HideMediations()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:
				break;
            }
        }

		private static void HidePromotion()
		{
			switch (Telretor.Settings.GetPublisher ())
			{
			case Telretor.Settings.Publisher.KETCHAPP:

				#if UNITY_ANDROID || UNITY_IOS
				Ketchapp.HidePromotion ();
				#endif
                break;
            }
        }

		private static void HideSquare()
		{
			switch (Telretor.Settings.GetPublisher ())
			{
			case Telretor.Settings.Publisher.KETCHAPP:

				#if UNITY_ANDROID || UNITY_IOS
				Ketchapp.HideSquare ();
				#endif
				break;
            }
        }

		private static void HideBanner()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:

				#if UNITY_ANDROID || UNITY_IOS

				Heyzap.HZBannerAd.Hide ();
				#endif
				break;
            }
        }

		private static void HideInterstitial()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:
				break;
            }
        }

		private static void HideIncentivized()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:
				break;
            }
        }

		private static void HideVideo()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:
				break;
            }
        }

		private static void FetchPromotion()
		{
			switch (Telretor.Settings.GetPublisher ())
			{
			case Telretor.Settings.Publisher.KETCHAPP:

				#if UNITY_ANDROID || UNITY_IOS
				Ketchapp.FetchPromotion ();
				#endif
				break;
            }
        }

		private static void FetchSquare()
		{
			switch (Telretor.Settings.GetPublisher ())
			{
			case Telretor.Settings.Publisher.KETCHAPP:

				#if UNITY_ANDROID || UNITY_IOS
				Ketchapp.FetchSquare ();
				#endif
				break;
            }
        }

		private static void FetchBanner()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:
				break;
            }
        }

		private static void FetchInterstitial()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:

				#if UNITY_ANDROID || UNITY_IOS

				Heyzap.HZInterstitialAd.Fetch ();
				#endif
				break;
            }
        }

		private static void FetchIncentivized()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:

				#if UNITY_ANDROID || UNITY_IOS

				Heyzap.HZIncentivizedAd.Fetch ();
				#endif
				break;
            }
        }

		private static void FetchVideo ()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:
				#if UNITY_ANDROID || UNITY_IOS
				Heyzap.HZVideoAd.Fetch ();
				#endif
				break;
            }
        }

		private static bool IsPromotionAvailable()
		{
			switch (Telretor.Settings.GetPublisher ())
			{
			case Telretor.Settings.Publisher.KETCHAPP:

				#if UNITY_ANDROID || UNITY_IOS
				return Ketchapp.IsPromotionAvailable ();
				#endif
				return false;
            }

			return false;
		}

		private static bool IsSquareAvailable()
		{
			switch (Telretor.Settings.GetPublisher ())
			{
			case Telretor.Settings.Publisher.KETCHAPP:

				#if UNITY_ANDROID || UNITY_IOS
				return Ketchapp.IsSquareAvailable ();
				#endif
				return false;
            }

			return false;
		}

		private static bool IsBannerAvailable()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:
				return true;
            }

			return false;
		}

		private static bool IsInterstitialAvailable()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:

				#if UNITY_ANDROID || UNITY_IOS

				return Heyzap.HZInterstitialAd.IsAvailable ();

				#endif
				return false;
            }

			return false;
		}

		private static bool IsIncentivizedAvailable()
		{
			switch (Telretor.Settings.GetIncentivizedDisplay ())
			{
			case DisplaySettings.NONE:
				break;
			case DisplaySettings.DISPLAY:

				switch (Telretor.Settings.GetVendor ())
				{
				case Telretor.Settings.Vendor.HEYZAP:

					#if UNITY_ANDROID || UNITY_IOS
					return Heyzap.HZIncentivizedAd.IsAvailable ();
					#endif
					return false;
                }

				break;
            }

			return false;
		}

		private static bool IsVideoAvailable()
		{
			switch (Telretor.Settings.GetVendor ())
			{
			case Telretor.Settings.Vendor.HEYZAP:

				#if UNITY_ANDROID || UNITY_IOS
				return Heyzap.HZVideoAd.IsAvailable ();
				#endif
				return false;

            }

			return false;
		}
	}
}
