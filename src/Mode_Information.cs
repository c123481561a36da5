/*
 * Switches between four mutually exclusive panels of a mode screen from a single State_Mode value,
 * which the to* handlers set and Update applies every frame. While the information or achievement
 * panel is shown, four stat labels are also refreshed from PlayerPrefs every frame.
 */
using UnityEngine;

public class Mode_Information : MonoBehaviour {

    public UILabel R1;
    public UILabel R2;
    public UILabel R3;
    public UILabel R4;
    /// <summary>
    /// 0 is normal, 1 information, 2 achievement and 3 boss. Any other value leaves the panels as
    /// they were.
    /// </summary>
    int State_Mode;

    public GameObject UI_NORMAL;
    public GameObject UI_INFORMATION;
    public GameObject UI_ACHI;
    public GameObject UI_BOSS;

	// Use this for initialization
	void Start () {
        State_Mode = 0;
	}
	
	// Update is called once per frame
	void Update () {

        switch (State_Mode) { 
            case 0:
                UI_NORMAL.SetActive(true);
                UI_INFORMATION.SetActive(false);
                UI_ACHI.SetActive(false);
                UI_BOSS.SetActive(false);
                break;
            case 1:
                UI_NORMAL.SetActive(false);
                UI_INFORMATION.SetActive(true);
                UI_ACHI.SetActive(false);
                UI_Label_Text();
                UI_BOSS.SetActive(false);
                break;
            case 2:
                UI_NORMAL.SetActive(false);
                UI_INFORMATION.SetActive(false);
                UI_ACHI.SetActive(true);
                UI_Label_Text();
                UI_BOSS.SetActive(false);
                break;
            case 3:
                UI_NORMAL.SetActive(false);
                UI_INFORMATION.SetActive(false);
                UI_ACHI.SetActive(false);
                UI_BOSS.SetActive(true);
                break;
        }
	}
    /// <summary>
    /// Concatenating onto string.Empty turns each int into text, and unset keys show 0.
    /// </summary>
    void UI_Label_Text() {
        R1.text = string.Empty + PlayerPrefs.GetInt("Data_MonsterKill");
        R2.text = string.Empty + PlayerPrefs.GetInt("Data_Rundistance");
        R3.text = string.Empty + PlayerPrefs.GetInt("Data_Runtime");
        R4.text = string.Empty + PlayerPrefs.GetInt("Data_Maxgold");
    }
    /// <summary>
    /// These handlers only set State_Mode, and the panel change takes effect on the next Update.
    /// </summary>
    void toxbtn() { 
        State_Mode = 0;
    }
    void toinformation() {
        State_Mode = 1;
    }
    void toachi() {
        State_Mode = 2;
    }
    void tobossmode() {
        State_Mode = 3;
    }
}
