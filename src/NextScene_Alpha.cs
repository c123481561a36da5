/*
 * Fades a UISprite's alpha to change scenes. FadeIn raises alpha from 0 to 1 over TransTime
 * seconds and loads NextScne when it reaches 1. FadeOut lowers it from 1 to 0, then waits WaitTime
 * seconds in a coroutine before loading. UseIt lets each fade start its load only once, and Update
 * writes the alpha to the sprite every frame whatever the type.
 */
using UnityEngine;
using System.Collections;

public class NextScene_Alpha : MonoBehaviour {

    private UISprite ThisSprite;
    public float TransTime;
    public float WaitTime;
    public string NextScne;
    public TYPE ThisType;
    public enum TYPE
    {
        FadeIn = 0,
        FadeOut = 1,
        R3 = 2,
        R4 = 3
    
    }

    private Color ThisColor;
    private float AlphaFloat;
    private bool UseIt;


	// Use this for initialization

	void Start () {
	
        ThisSprite = GetComponent<UISprite>();

        ThisColor = ThisSprite.color;
        UseIt = false;

        switch (this.ThisType)
        {
            case TYPE.FadeIn:
                AlphaFloat = 0;
                break; 
            
            case TYPE.FadeOut:
                AlphaFloat = 1;
                break;
        }
	}

    IEnumerator GOnext()
    {
        // Switching to R3 stops Update from stepping either fade while the wait runs.
        this.ThisType = TYPE.R3;
        yield return new WaitForSeconds(WaitTime);
        Application.LoadLevel(NextScne);
    }

	
	// Update is called once per frame
	void Update () {

        switch (this.ThisType)
        {
            case TYPE.FadeIn:
                this.FadeIn_Funtion();
                break;
            case TYPE.FadeOut:
                this.FadeOut_Funtion();
                break;
            case TYPE.R3:
                break;
        
        }
        ThisColor.a = AlphaFloat;

        ThisSprite.color = ThisColor;
	}

    void FadeIn_Funtion()
    {
        if (UseIt == false)
        {
            // Each frame adds deltaTime over TransTime. With TransTime 2 at 60 frames a second,
            // alpha rises about 0.0083 per frame and reaches 1 after two seconds.
            AlphaFloat += Time.deltaTime / this.TransTime;

            if (AlphaFloat >= 1)
            {
                Debug.Log("페이드인 끝.");
                Application.LoadLevel(NextScne);
                UseIt = true;

            }
        }  
    }

    void FadeOut_Funtion()
    {
        if (UseIt == false)
        {
            AlphaFloat -= Time.deltaTime / this.TransTime;

            if (AlphaFloat <= 0)
            {
                Debug.Log("페이드아웃 끝.");
                StartCoroutine("GOnext");
                UseIt = true;
            }
        }
    }
}
