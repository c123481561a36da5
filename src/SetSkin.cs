/*
 * On start, reads the saved "skin" index and activates only that entry of playerob; the index must
 * fall inside the array.
 */
using UnityEngine;

public class SetSkin : MonoBehaviour {

	public GameObject[] playerob;
	private int charnum;

	public bool ingame;

	// Use this for initialization
	void Start () {
		charnum = PlayerPrefs.GetInt ("skin");
		setskin ();
	}

	void setskin () {
		for (int i = 0; i < playerob.Length; i++) {
			playerob [i].SetActive (false);
		}
		playerob [charnum].SetActive (true);
	}
}
