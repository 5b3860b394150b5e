using UnityEngine;
using System.Runtime.InteropServices;

namespace Telretor.Platform
{
	public class Ketchapp
	{
		[DllImport ("__Internal")]
		private static extern void Ketchapp_ShowPromotion();

		[DllImport ("__Internal")]
		private static extern void Ketchapp_HidePromotion();


		[DllImport ("__Internal")]
		private static extern void Ketchapp_ShowSquare(float x, float y);

		[DllImport ("__Internal")]
		private static extern void Ketchapp_HideSquare();


		[DllImport ("__Internal")]
		private static extern void Ketchapp_FetchPromotion();

		[DllImport ("__Internal")]
		private static extern void Ketchapp_FetchSquare();


		[DllImport ("__Internal")]
		private static extern bool Ketchapp_IsPromotionAvailable();

		[DllImport ("__Internal")]
		private static extern bool Ketchapp_IsSquareAvailable();


		// IMPLEMENTATION

		public static void ShowPromotion()
		{
			#if UNITY_ANDROID && !UNITY_EDITOR

			new AndroidJavaClass ("com.ketchapp.promotion.Unity3d.Unity3dHelper").CallStatic ("showPromotion");

			#elif UNITY_IPHONE && !UNITY_EDITOR
		        
			Ketchapp_ShowPromotion ();

			#endif
        }

		public static void ShowSquare (double x, double y)
		{
			#if UNITY_ANDROID && !UNITY_EDITOR

			#elif UNITY_IPHONE && !UNITY_EDITOR
		        
			Ketchapp_ShowSquare ((float)x, (float) y);

			#endif
        }

		public static void HidePromotion()
		{
			#if UNITY_ANDROID && !UNITY_EDITOR

			#elif UNITY_IPHONE && !UNITY_EDITOR
		        
			Ketchapp_HidePromotion ();

			#endif
        }

		public static void HideSquare()
		{
			#if UNITY_ANDROID && !UNITY_EDITOR

			#elif UNITY_IPHONE && !UNITY_EDITOR
		        
			Ketchapp_HideSquare ();

			#endif
        }

		public static void FetchPromotion()
		{
			#if UNITY_ANDROID && !UNITY_EDITOR

			#elif UNITY_IPHONE && !UNITY_EDITOR
		        
			Ketchapp_FetchPromotion ();

			#endif
        }

		public static void FetchSquare()
		{
			#if UNITY_ANDROID && !UNITY_EDITOR

			#elif UNITY_IPHONE && !UNITY_EDITOR
		        
			Ketchapp_FetchSquare ();

			#endif
        }

		public static bool IsPromotionAvailable()
		{
			#if UNITY_ANDROID && !UNITY_EDITOR
				
			return true;

			#elif UNITY_IPHONE && !UNITY_EDITOR
		        
			return Ketchapp_IsPromotionAvailable ();

			#endif

			return false;
        }

		public static bool IsSquareAvailable()
		{
			#if UNITY_ANDROID && !UNITY_EDITOR
				
			return false;

			#elif UNITY_IPHONE && !UNITY_EDITOR
		        
			return Ketchapp_IsSquareAvailable ();

			#endif

			return false;
        }
	}
}
