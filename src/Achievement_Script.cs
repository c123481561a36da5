/*
 * Shows progress toward twenty achievement goals by rewriting label text every frame from values
 * saved in PlayerPrefs. The labels form four groups of five, and each group reads one saved key
 * against rising targets. The inspector order of NUM_LABEL must therefore match the group order
 * below.
 */
using UnityEngine;

public class Achievement_Script : MonoBehaviour {
    /// <summary>
    /// Needs at least twenty entries, because indexes 0 to 19 are written every frame and a shorter
    /// array makes Update throw IndexOutOfRangeException.
    /// </summary>
    public UILabel[] NUM_LABEL;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Because this runs every frame, the labels pick up PlayerPrefs changes while this object
        // is active.
        UI_LABEL_CHECK();

	}
    /// <summary>
    /// GetInt returns 0 for a key that was never saved, so a fresh install shows, for example,
    /// "(0/500)".
    /// </summary>
    void UI_LABEL_CHECK() {
        //거리
        NUM_LABEL[0].text = "(" + PlayerPrefs.GetInt("score") + "/500)";
        NUM_LABEL[1].text = "(" + PlayerPrefs.GetInt("score") + "/1000)";
        NUM_LABEL[2].text = "(" + PlayerPrefs.GetInt("score") + "/2000)";
        NUM_LABEL[3].text = "(" + PlayerPrefs.GetInt("score") + "/5000)";
        NUM_LABEL[4].text = "(" + PlayerPrefs.GetInt("score") + "/10000)";

        //누적
        NUM_LABEL[5].text = "(" + PlayerPrefs.GetInt("Data_Rundistance") + "/5000)";
        NUM_LABEL[6].text = "(" + PlayerPrefs.GetInt("Data_Rundistance") + "/10000)";
        NUM_LABEL[7].text = "(" + PlayerPrefs.GetInt("Data_Rundistance") + "/20000)";
        NUM_LABEL[8].text = "(" + PlayerPrefs.GetInt("Data_Rundistance") + "/100000)";
        NUM_LABEL[9].text = "(" + PlayerPrefs.GetInt("Data_Rundistance") + "/500000)";

        //처치
        NUM_LABEL[10].text = "(" + PlayerPrefs.GetInt("Data_MonsterKill") + "/15)";
        NUM_LABEL[11].text = "(" + PlayerPrefs.GetInt("Data_MonsterKill") + "/30)";
        NUM_LABEL[12].text = "(" + PlayerPrefs.GetInt("Data_MonsterKill") + "/100)";
        NUM_LABEL[13].text = "(" + PlayerPrefs.GetInt("Data_MonsterKill") + "/200)";
        NUM_LABEL[14].text = "(" + PlayerPrefs.GetInt("Data_MonsterKill") + "/500)";

        //골드
        NUM_LABEL[15].text = "(" + PlayerPrefs.GetInt("Data_Maxgold") + "/1000)";
        NUM_LABEL[16].text = "(" + PlayerPrefs.GetInt("Data_Maxgold") + "/5000)";
        NUM_LABEL[17].text = "(" + PlayerPrefs.GetInt("Data_Maxgold") + "/40000)";
        NUM_LABEL[18].text = "(" + PlayerPrefs.GetInt("Data_Maxgold") + "/100000)";
        NUM_LABEL[19].text = "(" + PlayerPrefs.GetInt("Data_Maxgold") + "/500000)";
        
    
    
    }

}
