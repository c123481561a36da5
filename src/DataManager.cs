using UnityEngine;

/// <summary>
/// Keeps gameData in PlayerPrefs, TripleDES-encrypted through PlayerPrefsPro2. It loads in Awake,
/// so gameData is ready when first read.
/// </summary>
public class DataManager : Singleton<DataManager> {

	public GameData gameData;

	void Awake () {
		PlayerPrefsPro2.Init ("DataManager");
		LoadData ();
	}

	public void LoadData () {
		if (PlayerPrefsPro2.HasKey ("gameData")) {
			gameData = PlayerPrefsPro2.GetClass<GameData> ("gameData");
		} else {
			// A new save owns hero 0 and has stage 1 open.
			gameData = new GameData ();
			gameData.Char_Have [0] = true;
			bool[] stage_clear = new bool[100];
			stage_clear [1] = true;
			PlayerPrefsPro.SetBoolArray ("STAGE_CLEAR", stage_clear);
			SaveData ();
		}
	}

	public void SaveData () {
		PlayerPrefsPro2.SetClass ("gameData", gameData);
	}
}
