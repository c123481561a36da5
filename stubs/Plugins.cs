// Stand-ins for the ad (AdMob), sign-in (Play Games) and analytics (IGAWorks) plug-ins: the services
// can't be had, so each call is printed; a requested interstitial is ready at once.
using UnityEngine;

public enum AdMobAndroidAd { phone320x50 }
public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
	static bool ready;

	public static void createBanner (string unitId, AdMobAndroidAd type, AdMobAdPlacement placement) => Engine.Print ("AdMob banner " + unitId + " " + type + " " + placement);
	public static void hideBanner (bool hide) => Engine.Print ("AdMob banner " + (hide ? "hidden" : "shown"));

	public static void requestInterstital (string unitId)
	{
		ready = true;
		Engine.Print ("AdMob interstitial requested " + unitId);
	}

	public static bool isInterstitalReady () => ready;

	public static void displayInterstital ()
	{
		ready = false;
		Engine.Print ("AdMob interstitial shown");
	}
}

public static class PlayGameServices
{
	static bool signedIn;

	public static bool isSignedIn () => signedIn;

	public static void authenticate ()
	{
		signedIn = true;
		Engine.Print ("Play Games signed in");
	}

	public static void showLeaderboards () => Engine.Print ("Play Games leaderboards");
}

public static class IgaworksUnityPluginAOS
{
	public static class Common
	{
		public static void endSession () => Engine.Print ("IGAWorks session ended");
	}

	public static class Promotion
	{
		public static void showAD (string promotionId) => Engine.Print ("IGAWorks promotion " + promotionId);
	}

	public static class Adbrix
	{
		public static void firstTimeExperience (string name) => Engine.Print ("IGAWorks first time " + name);
	}
}
