using UnityEngine;

public class ToShop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// NGUI sends OnClick when this object is tapped. This loads the "shop" scene.
    /// </summary>
    void OnClick()
    {
        Application.LoadLevel("shop");
    }
}
