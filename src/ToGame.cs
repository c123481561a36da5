using UnityEngine;

public class ToGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	     }

    /// <summary>
    /// NGUI sends OnClick when this object is tapped. This loads the "game" scene.
    /// </summary>
    void OnClick()
    {
        Application.LoadLevel("game");
    
    }

}
