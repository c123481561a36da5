/*
 * Keeps its object across scene loads and sets the music mute every frame. When "bgm" is 0 it
 * follows "bgm_off" (0 plays, anything else mutes), 1 always mutes, and other values leave the
 * mute as it is.
 */
using UnityEngine;

public class bgm : MonoBehaviour {

	// Use this for initialization
    public AudioSource thisaudio;
	void Start ()
    {
        DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update ()
    {
	    switch(PlayerPrefs.GetInt("bgm"))
        {
            case 0:
                if (PlayerPrefs.GetInt("bgm_off") == 0)
                {
                    thisaudio.mute = false;
                }
                else
                {
                    thisaudio.mute = true;
                }

                 break;
            case 1:
                    thisaudio.mute = true;
                 break;
        }

        
        
	}
}
