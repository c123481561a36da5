using UnityEngine;

public class Event_Mode : MonoBehaviour {

    public GameObject Event_Gold2x;
	// Use this for initialization
	void Start () {

        // Hidden first, so any "event" value other than 1 leaves the banner off.
        Event_Gold2x.SetActive(false);

        if (PlayerPrefs.GetInt("event") == 1)
        {
            Event_Gold2x.SetActive(true);
        }

        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
