/*
 * Each time the object is enabled, plays Animation_Move by name and stops every other clip.
 */
using UnityEngine;

public class UI_MOVE : MonoBehaviour {
	
	public AnimationClip Animation_Move;
	string Animation_Name;

	// Use this for initialization
	void OnEnable () {
		Animation_Name = Animation_Move.name;
		animation.Play (Animation_Name, PlayMode.StopAll);
	}
}
