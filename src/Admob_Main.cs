/*
 * On start, asks AdMobAndroid for a phone320x50 banner at bottom center, using the BannerAdmob ID.
 */
using UnityEngine;

public class Admob_Main : MonoBehaviour {
	
	public string BannerAdmob;
	public string BannerAdmob_IOS;
	
	// Use this for initialization
	void Start () {
		        AdMobAndroid.createBanner(BannerAdmob ,AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
	}
}
