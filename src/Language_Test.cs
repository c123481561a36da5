/*
 * When TestMode is on, Awake overwrites the saved "Language" index with the chosen enum value, so
 * Start methods such as the label setter read the forced language.
 */
using UnityEngine;

public class Language_Test : MonoBehaviour {

    public bool TestMode;
    public TestMode_Language Language_;
    /// <summary>
    /// These values, 0 to 3, must stay in step with the cases the label setter switches on.
    /// </summary>
    public enum TestMode_Language
    {
        English = 0,
        Korean = 1,
        Janpan = 2,
        Chianese = 3
    }
    
    
    // Use this for initialization

	void Awake () {
	    
        if (TestMode == true)
        {
            switch (this.Language_)
            {
                case TestMode_Language.English:
                    PlayerPrefs.SetInt("Language", (int)TestMode_Language.English);
                    break;
                case TestMode_Language.Korean:
                    PlayerPrefs.SetInt("Language", (int)TestMode_Language.Korean);
                    break;
                case TestMode_Language.Janpan:
                    PlayerPrefs.SetInt("Language", (int)TestMode_Language.Janpan);
                    break;
                case TestMode_Language.Chianese:
                    PlayerPrefs.SetInt("Language", (int)TestMode_Language.Chianese);
                    break;
            }
        }
	
	}
	
	
}
