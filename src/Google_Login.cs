/*
 * On start, begins Google Play Games sign-in unless the player is already signed in.
 */
using UnityEngine;

public class Google_Login : MonoBehaviour {
	
	void Start () {
		if (!PlayGameServices.isSignedIn()) {
			PlayGameServices.authenticate();		
		}
	}

}
