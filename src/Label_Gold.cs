using UnityEngine;

public class Label_Gold : MonoBehaviour {
	// Use this for initialization
    public UILabel label_this;
	void Start () {
	
	}
	
	// Update is called once per frame


	void Update () {
		// Rewritten every frame, so gold changes show without any notification.
		label_this.text = string.Empty + Singleton<DataManager>.Instance.gameData.gold;
	}


    
}
