using UnityEngine;

public class SetWeapon : MonoBehaviour {

	public GameObject[] gunob;
	public int maxgun;

	/// <summary>
	/// maxgun must not exceed gunob.Length; the saved "gun" index must also be below it.
	/// </summary>
	void Start () {
		for (int i = 0; i < maxgun; i++) {
						gunob [i].SetActive (false);
				}
		gunob [PlayerPrefs.GetInt ("gun")].SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	}


}
