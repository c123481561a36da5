/*
 * Shows the gold event banner when "event" is 1, and the clear banner when Mode is also 1. Once
 * Game.game_state is 9, it rewrites the gold labels from Game.gold every frame.
 */
using UnityEngine;

public class Event_Game : MonoBehaviour {

    public GameObject Event_Gold;
    public UILabel Label_Gold;
    public UILabel Label_Gold2;

    public GameObject Event_Gold_CLEAR;

    int state_game;

    public UILabel Label_Gold_Clear;
	// Use this for initialization
	void Start () {

        Event_Gold.SetActive(false);

        if (PlayerPrefs.GetInt("event") == 1)
        {
            Event_Gold.SetActive(true);
        }

        // Mode is read only once here, so Update does not see a change made later in the scene.
        state_game = PlayerPrefs.GetInt("Mode");

        if (PlayerPrefs.GetInt("event") == 1 && state_game == 1)
        {
            Event_Gold_CLEAR.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (Game.game_state == 9)
        {
            Label_Gold.text = "Event  +" + Game.gold;

            
                if (state_game == 1)
                {
                    Label_Gold2.text = "Event  +" + Game.gold;
                    
                    Label_Gold_Clear.text = string.Empty + Game.gold;

                }
                
            
        }
	}
}
