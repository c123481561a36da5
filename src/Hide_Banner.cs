using UnityEngine;

/// <summary>
/// Hides the AdMob banner when this scene starts.
/// </summary>
public class Hide_Banner : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdMobAndroid.hideBanner (true);
	}
}
