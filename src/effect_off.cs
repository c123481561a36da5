/*
 * In Awake, mutes or unmutes the object's first AudioSource once, using "bgm_off" when BGM is set
 * and "effect_off" otherwise; 0 plays and any other value mutes. The object needs at least one
 * AudioSource, and later changes to the keys are not applied.
 */
using UnityEngine;

public class effect_off : MonoBehaviour {

	
	AudioSource thisaudio;
    public bool BGM;
	
    void Awake()
    {
        thisaudio = GetComponents<AudioSource>()[0];

        if(BGM)
        {
            SetBGM();

        }
        else
        {
            SetEffect();
        }
    }

    void SetEffect()
    {
        if (PlayerPrefs.GetInt("effect_off") == 0)
        {
            thisaudio.mute = false;
        }
        else
        {
            thisaudio.mute = true;
        }
    }

    void SetBGM()
    {
        if (PlayerPrefs.GetInt("bgm_off") == 0)
        {
            thisaudio.mute = false;
        }
        else 
        {
            thisaudio.mute = true;
        }
    }
}
