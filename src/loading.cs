/*
 * Resets timeScale to 1 and "bgm" to 0, then fills the slider with elapsed time over Time_Next and
 * loads NextScene once, kept to one load by boolscene. With Time_Next 4, for example, the bar
 * shows 0.5 at two seconds.
 */
using UnityEngine;

public class loading : MonoBehaviour
{
    float streamtime;

    public int Time_Next;
    public string NextScene;
    bool boolscene;
	// Use this for initialization
    public UISlider persent_bar;
	void Start ()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("bgm",0);
        streamtime =0;
        boolscene = true;
	}
	
	// Update is called once per frame
	void Update ()
    {
        streamtime += Time.deltaTime;

        if (streamtime >= Time_Next && boolscene)
        {
            Application.LoadLevel(NextScene);
            boolscene=false;
        }


        persent_bar.value = streamtime/Time_Next;
	}
}
