using UnityEngine;
using System.Runtime.InteropServices;

namespace Telretor.Platform
{
	public class Internet
	{
		public enum Type{NONE, WIFI, CARRIER}

		[DllImport ("__Internal")]
		private static extern int Internet_Status();

		public static Type Status ()
		{
			#if UNITY_ANDROID && !UNITY_EDITOR
			return (Type)new AndroidJavaObject ("com.telretor.internet.Internet").Call<int> ("Status");
			#endif

			return Type.NONE;
		}
	}
}
