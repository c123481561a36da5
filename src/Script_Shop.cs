/*
 * Shop screen that switches between gold and gem pages, starting on the page saved under the shop
 * key. Every frame, Update reapplies the active page and swaps the R1 and R2 tab sprites from
 * state.
 */
using UnityEngine;

public class Script_Shop : MonoBehaviour {
    //0 = gold, 1 = gem
    int state;
    public GameObject goldob;
    public GameObject gemobob;
    public UISprite sp_gold;
    public UISprite sp_gem;

	// Use this for initialization
	void Start () {
        // A stored value other than 0 or 1 matches no case, so the objects and sprites keep their
        // scene setup until a tab is pressed.
        state = PlayerPrefs.GetInt("shop");
	}
	
	// Update is called once per frame
	void Update () {
        switch(state){
            //gold
            case 0:
                gemobob.SetActive(false);
                goldob.SetActive(true);
                sp_gold.spriteName = "R2";
                sp_gem.spriteName = "R1";
                break;
            //gem
            case 1:
                gemobob.SetActive(true);
                goldob.SetActive(false);
                sp_gold.spriteName = "R1";
                sp_gem.spriteName = "R2";
                break;
        
        }
	}
    void torobby() {
        Application.LoadLevel("robby");
    }
    void togold() {
        state = 0;
    }
    void togem() {
        state = 1;
    }
    void tofreegems() {
        Application.LoadLevel("freegem");
    }
}
