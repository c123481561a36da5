/*
 * Mode-select screen that shows one UI_MODE panel at a time, stepped by the left and right buttons
 * without wrapping. Each to* handler loads the chosen scene, after saving Mode, and BossNum for
 * boss, to PlayerPrefs where needed.
 */
using UnityEngine;

public class Runmode_Script : MonoBehaviour {

    public GameObject[] UI_MODE;
    int modenum;

	// Use this for initialization
	void Start () {
        modenum = 0;
        SETUI();
        PlayerPrefs.SetInt("bgm", 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void SETUI() {
        for (int i = 0; i < UI_MODE.Length; i++) {
            UI_MODE[i].SetActive(false);
        }
        // UI_MODE needs at least one element, or index 0 throws when Start calls this.
        UI_MODE[modenum].SetActive(true);
    }
    void rightbtn() {
        if (modenum < UI_MODE.Length-1){
            modenum++; 
            SETUI();
        }
    }
    void leftbtn() {
        if (modenum > 0){
            modenum--; 
            SETUI();
        }
    }

    void torobby() {
        
        Application.LoadLevel("robby");
    }
    void tostage() {
        Application.LoadLevel("stagemode");
    }
    void tosurvival() {
        PlayerPrefs.SetInt("Mode", 0);
        Application.LoadLevel("Loading");
    }
    void toboss(int stagenumber) {
        PlayerPrefs.SetInt("Mode", 2);//우선 보스
        PlayerPrefs.SetInt("BossNum", stagenumber);
        Application.LoadLevel("Loading_toboss");
    }
}
