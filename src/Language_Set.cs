/*
 * Sets the attached UILabel once at start to one of four strings picked by the saved "Language"
 * index: 0 ENG, 1 KOR, 2 JAP, 3 CHA. An unset key reads 0 and picks ENG, and any other value
 * leaves the text as it was.
 */
using UnityEngine;

public class Language_Set : MonoBehaviour {

	// Use this for initialization

    public string ENG;
    public string KOR;
    public string JAP;
    public string CHA;


	void Start () {

        switch (PlayerPrefs.GetInt("Language"))
        {
            case 0:
                this.GetComponent<UILabel>().text = string.Empty + ENG;
                break;

            case 1:
                this.GetComponent<UILabel>().text = string.Empty + KOR;
                break;
            case 2:
                this.GetComponent<UILabel>().text = string.Empty + JAP;
                break;
            case 3:
                this.GetComponent<UILabel>().text = string.Empty + CHA;
                break;
        
        }

        
        
	
	}
}
