using UnityEngine;

/// <summary>
/// The playerani field is assigned in the Inspector.
/// </summary>
public class Animation_Controll : MonoBehaviour {

    public Animator playerani;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
