using UnityEngine;

/// <summary>
/// When the flag is set in the inspector, the attached GUIText is coloured red at start.
/// </summary>
public class NoAdsInUnityEditorWarningLogic : MonoBehaviour {

	public bool displayWarningText = false;
	
	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {
		if(displayWarningText == true)
		{
			GetComponent<GUIText>().color = Color.red;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
