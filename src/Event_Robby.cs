/*
 * Hides both event objects, then shows the shop one when "event_buy" is positive and the game one
 * when "event" is positive. An unset key reads as 0 and keeps its object hidden.
 */
using UnityEngine;

public class Event_Robby : MonoBehaviour {

    public GameObject Event_Shop;
    public GameObject Event_Game;

	// Use this for initialization
	void Start () {

        this.Event_Shop.SetActive(false);
        this.Event_Game.SetActive(false);
        

        if (PlayerPrefs.GetInt("event_buy") > 0)
        {
            this.Event_Shop.SetActive(true);
        }

        if (PlayerPrefs.GetInt("event") > 0)
        {
            this.Event_Game.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
