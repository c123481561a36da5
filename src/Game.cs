using UnityEngine;

/// <summary>
/// The run's controller. game_state: 0 running, 8 over (hp at 0), 9 won (the Clearbox reached with
/// hp left). When the run ends, its gold and records are saved once.
/// </summary>
public class Game : MonoBehaviour {

	public static float damage;
	public static float firespeed;
	public static int hp;
	public static int hp_max;
	public static int gold;
	public static int score;
	public static int game_state;

	float runtime;
	bool saved;

	void Start () {
		int skin = PlayerPrefs.GetInt ("skin");
		float[] data = DataBaseScript.instance.DataGet (skin, DataManager.Instance.gameData.Char_Lv [skin]);
		damage = data [0];
		firespeed = data [1];
		hp = (int) data [2];
		hp_max = hp;
		gold = 0;
		score = 0;
		game_state = 0;
	}

	void Update () {
		if (game_state == 0) {
			runtime += Time.deltaTime;
			if (hp <= 0) game_state = 8;
		}
		if (game_state == 8 && hp > 0) game_state = 9;
		if ((game_state == 8 || game_state == 9) && !saved) {
			saved = true;
			SaveRun ();
		}
	}

	void SaveRun () {
		GameData data = DataManager.Instance.gameData;
		// Event_Game shows the doubled gold while "event" is 1.
		data.gold += PlayerPrefs.GetInt ("event") == 1 ? gold * 2 : gold;
		if (score > data.maxscore) data.maxscore = score;
		if (score > PlayerPrefs.GetInt ("score")) PlayerPrefs.SetInt ("score", score);
		PlayerPrefs.SetInt ("Data_Rundistance", PlayerPrefs.GetInt ("Data_Rundistance") + score);
		PlayerPrefs.SetInt ("Data_Runtime", PlayerPrefs.GetInt ("Data_Runtime") + (int) runtime);
		if (gold > PlayerPrefs.GetInt ("Data_Maxgold")) PlayerPrefs.SetInt ("Data_Maxgold", gold);
		// A won stage opens the next one.
		if (game_state == 9 && PlayerPrefs.GetInt ("Mode") == 1) {
			int stage = PlayerPrefs.GetInt ("Stage");
			if (stage > data.maxclearstage) data.maxclearstage = stage;
			bool[] stage_clear = PlayerPrefsPro.GetBoolArray ("STAGE_CLEAR");
			if (stage_clear.Length <= stage + 1) System.Array.Resize (ref stage_clear, stage + 2);
			stage_clear [stage + 1] = true;
			PlayerPrefsPro.SetBoolArray ("STAGE_CLEAR", stage_clear);
		}
		DataManager.Instance.SaveData ();
	}
}
