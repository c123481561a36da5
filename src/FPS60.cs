using UnityEngine;

public class FPS60 : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
        // This is a global setting that persists after this object is gone.
        Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
