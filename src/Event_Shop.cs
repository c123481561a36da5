/*
 * Shows the gold item when "event_buy" is 1 and the gem item when it is 2; any other value hides
 * both. Update logs the stored value every frame.
 */
using UnityEngine;

public class Event_Shop : MonoBehaviour {

    public GameObject Event_Gold;
    public GameObject Event_Gem;
	// Use this for initialization
	void Start () {
	
        if(PlayerPrefs.GetInt("event_buy") ==1)
        {
            Event_Gold.SetActive(true);
            Event_Gem.SetActive(false);
        }
        else if(PlayerPrefs.GetInt("event_buy") ==2)
        {
            Event_Gold.SetActive(false);
            Event_Gem.SetActive(true);
        }
        else
        {
            Event_Gold.SetActive(false);
            Event_Gem.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {

        print(PlayerPrefs.GetInt("event_buy"));
	}
}
