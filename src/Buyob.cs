using UnityEngine;

/// <summary>
/// Placeholder purchase receiver; plusgem reads the flag but takes no action.
/// </summary>
public class Buyob : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void plusgem (int i) {
		if (PlayerPrefs.GetInt ("event_buy") == 2) {
				}
	}
}
