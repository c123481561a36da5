using UnityEngine;

public class Label_Gem : MonoBehaviour {

	// Use this for initialization
    public UILabel label_this;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Shows gameData.gold, refreshed every frame from DataManager.
        label_this.text = string.Empty + Singleton<DataManager>.Instance.gameData.gold;
	}
}
