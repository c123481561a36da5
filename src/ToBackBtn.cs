using UnityEngine;

public class ToBackBtn : MonoBehaviour {

    public string BackScene;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Escape also catches the Android back button and loads BackScene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(BackScene);
        }
	}
}
