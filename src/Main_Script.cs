using UnityEngine;

/// <summary>
/// Scene script with no behaviour of its own.
/// </summary>
public class Main_Script : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
