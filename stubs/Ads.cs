// Plain stand-ins of the ad services that src/ calls. They reach no network: each keeps what it was
// asked, so the host can show it.
using System.Collections.Generic;

namespace Chartboost
{
	public static class CBBinding
	{
		public static string appId, appSignature;
		public static List<string> shown = new();

		public static void init(string appId, string appSignature) => (CBBinding.appId, CBBinding.appSignature) = (appId, appSignature);

		public static void showInterstitial(string location) => shown.Add(location);
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static string publisherId;

	public static void start(string publisherId, int flags) => HeyzapAds.publisherId = publisherId;
}

public static class HZInterstitialAd
{
	public static List<string> shown = new();

	public static void show(string tag) => shown.Add(tag);
}

namespace UnityEngine
{
	// Unity's bridge to Java, standing in for the one class src/ names,
	// com.example.googleplayplugin.playads: playintads requests an interstitial, which then
	// counts as loaded; displayInterstitial records a display.
	public class AndroidJavaObject
	{
		public static string unitId;
		public static bool loaded;
		public static int displays;

		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "playintads")
			{
				unitId = (string)args[0];
				loaded = true;
			}
			else if (methodName == "displayInterstitial")
			{
				displays++;
			}
		}

		public T Call<T>(string methodName, params object[] args) => (T)(object)loaded;
	}
}
