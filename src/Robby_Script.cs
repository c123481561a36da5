/*
 * Runs the lobby scene. A state value picks which of the normal, exit and option panels and the
 * player object are shown, and RobbyState reapplies it every frame. Button handlers change state,
 * load other scenes, open links, or toggle the bgm_off and effect_off preferences, after which
 * SetOption redraws the two toggle sprites. Quitting sets state 9, which no case in RobbyState
 * matches, so the panels hidden by toexit stay hidden until Application.Quit runs 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class Robby_Script : MonoBehaviour {
    public GameObject UI_NORMAL;
    public GameObject UI_EXIT;
    public GameObject OB_PLAYER;
    public GameObject UI_OPTION;
    /// <summary>
    /// 0 is the lobby, 1 the exit prompt, 2 the options panel and 9 quitting.
    /// </summary>
    int state;
    public UISprite BGM_SPRITE;
    public UISprite EFFECT_SPRITE;
    public string Facebook_URL;
    public string Google_URL;

	// Use this for initialization
	void Start () {
        state = 0;
        // Writes 0 to bgm on every lobby start, as Runmode_Script also does.
        PlayerPrefs.SetInt("bgm", 0);
        SetOption();
	}
	
	// Update is called once per frame
	void Update () {

        // Back or Escape opens the exit prompt, except while quitting. RobbyState runs every frame,
        // so the panels always follow state.
        if (Input.GetKeyDown(KeyCode.Escape) && state != 9) {
            state = 1;
        }

        RobbyState();
	}
    /// <summary>
    /// Values other than 0 or 1 leave a sprite unchanged. Unset keys read as 0 and show BTN_ON.
    /// </summary>
    void SetOption() {

        switch (PlayerPrefs.GetInt("bgm_off")) { 
            case 0:
                BGM_SPRITE.spriteName = "BTN_ON";
                break;
            case 1:
                BGM_SPRITE.spriteName = "BTN_OFF";
                break;
        }

        switch (PlayerPrefs.GetInt("effect_off")) { 
            case 0:
                EFFECT_SPRITE.spriteName = "BTN_ON";
                break;
            case 1:
                EFFECT_SPRITE.spriteName = "BTN_OFF";
                break;
        }
    
    }

    void RobbyState() {
        switch (state) { 
            //발판
            case 0:
                UI_EXIT.SetActive(false);
                UI_NORMAL.SetActive(true);
                OB_PLAYER.SetActive(true);
                UI_OPTION.SetActive(false);
                break;
            //나가기창
            case 1:
                UI_EXIT.SetActive(true);
                UI_NORMAL.SetActive(false);
                OB_PLAYER.SetActive(false);
                UI_OPTION.SetActive(false);
                break;
            //옵션창
            case 2:
                UI_EXIT.SetActive(false);
                UI_NORMAL.SetActive(false);
                OB_PLAYER.SetActive(true);
                UI_OPTION.SetActive(true);
                break;

        }
    }

    void togame() {
        Application.LoadLevel("runmode");
    }
    void toshop() {
        Application.LoadLevel("shop");
    }
    void toweapon() {
        Application.LoadLevel("weapon");
    }
    void toskin() {
        Application.LoadLevel("loading_toskin");
    }
    void toexit() {
        IgaworksUnityPluginAOS.Common.endSession();
        state = 9;
        UI_EXIT.SetActive(false);
        UI_NORMAL.SetActive(false);
        OB_PLAYER.SetActive(false);
        UI_OPTION.SetActive(false);
        StartCoroutine("QuitGame");
        
    }
    IEnumerator QuitGame() {
        yield return new WaitForSeconds(0.5f);
        Application.Quit();
    }
    /// <summary>
    /// Closes the exit prompt, and RobbyState shows the lobby again on the next frame.
    /// </summary>
    void toresume() {
        state = 0;
    }
    void tofacebook() {
        Application.OpenURL(Facebook_URL);
    }
    void torate() {
        Application.OpenURL(Google_URL);
    }

    void tooption() {
        state = 2;
    }
    /// <summary>
    /// Flips bgm_off between 0 and 1, and any other stored value becomes 0.
    /// </summary>
    void tobgm() {
        if (PlayerPrefs.GetInt("bgm_off") == 0)
        {
            PlayerPrefs.SetInt("bgm_off", 1);
        }
        else
        {
            PlayerPrefs.SetInt("bgm_off", 0);
        }
        SetOption();
    }
    /// <summary>
    /// Uses the same toggle rule as tobgm, applied to effect_off.
    /// </summary>
    void toeffect() {
        if (PlayerPrefs.GetInt("effect_off") == 0)
        {
            PlayerPrefs.SetInt("effect_off", 1);
        }
        else
        {
            PlayerPrefs.SetInt("effect_off", 0);
        }
        SetOption();
    }

    /// <summary>
    /// Cases 0 and 1 save the language and reload the robby scene only when it differs from the
    /// stored one, so picking the current language does nothing. The values 2, 3 and all others are
    /// ignored.
    /// </summary>
    void SetLanguage(int i) {
        switch (i)
        {
            case 0:
                if (PlayerPrefs.GetInt("Language") != 0)
                {
                    PlayerPrefs.SetInt("Language", i);
                    Application.LoadLevel("robby");
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("Language") != 1)
                {
                    PlayerPrefs.SetInt("Language", i);
                    Application.LoadLevel("robby");
                }
                break;
            case 2:
                break;
            case 3:
                break;
        }
    }
    void nanoo() { 
    Debug.Log("btn");
    }
    void toother() {
        IgaworksUnityPluginAOS.Promotion.showAD("YOUR_PROMOTION_ID");
    }
    void tonanoo() {
        Application.OpenURL("https://game.nanoo.so/LOLRUNNER");
    }



}
