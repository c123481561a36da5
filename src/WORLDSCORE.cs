/*
 * worldscore shows the Play Games leaderboards when signed in, and otherwise starts sign-in.
 */
using UnityEngine;

public class WORLDSCORE : MonoBehaviour {

	void Start () {
	
	}

	void worldscore () {
		if (PlayGameServices.isSignedIn()) {
			PlayGameServices.showLeaderboards();
		} else {
			PlayGameServices.authenticate ();
		}
	}
}
