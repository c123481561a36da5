/*
 * Sets up a screen for the skin index saved under "skin": it shows that skin's head and Magob
 * entry and hides the rest, looks up the skin's HP at its current level, saves it as "HP", then
 * sizes both HP bars from it.
 */
using UnityEngine;

public class Ability_Script : MonoBehaviour {

    public GameObject[] Magob;
    public GameObject[] PlayerHead;


	int skinnum;

    public UISprite HPBAR1;
    public UISprite HPBAR2;


	// Use this for initialization
	void Start () {

        skinnum = PlayerPrefs.GetInt("skin");
        SetHeadImage();

        // Element 2 of the DataGet result is saved as HP before SetAbility runs, because
        // SetAbility reads the bar widths back from this key.
        PlayerPrefs.SetInt("HP", (int)DataBaseScript.instance.DataGet(skinnum, Singleton<DataManager>.Instance.gameData.Char_Lv[skinnum])[2]);
        SetAbility();
	}
	void SetHeadImage()
    {

        for (int i = 0; i < PlayerHead.Length; i++)
        {
            PlayerHead[i].SetActive(false);
        }

        PlayerHead[skinnum].SetActive(true);
    
    }

    void SetAbility()
    {

       


        // Widths scale linearly with HP, so an HP of 100 gives bars 250 and 240 wide.
        HPBAR1.SetDimensions((int)(PlayerPrefs.GetInt("HP") * 2.5f), 52);
        HPBAR2.SetDimensions((int)(PlayerPrefs.GetInt("HP") * 2.4f), 40);
        

        for (int i = 0; i < 10; i++)
        {
            Magob[i].SetActive(false);
        }

        Magob[skinnum].SetActive(true);

        switch (skinnum)
        {
            case 0:
               
            break;

            case 1:
            break;
            
            case 2:
            break;

            case 3:
            break;

            case 4:
            break;

            case 5:
            break;

            case 6:
            break;

            case 7:
            break;

            case 8:
            break;
            
        
        }

    
    
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
