/*
 * On start, passes false to AdMobAndroid.hideBanner, the reverse of Hide_Banner's call.
 */
using UnityEngine;

public class Out_Banner : MonoBehaviour {

	void Start () {
		AdMobAndroid.hideBanner (false);
	}
}
