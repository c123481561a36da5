using UnityEngine;

public class Label_Score : MonoBehaviour {

	// Use this for initialization
    public UILabel label_this;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Shows gameData.maxscore on the line below a "Score" heading.
        label_this.text = "Score\n" + Singleton<DataManager>.Instance.gameData.maxscore;
	}


}
