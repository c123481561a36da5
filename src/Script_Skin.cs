/*
 * A character-select screen that shows one character model at a time, with its name, ability text,
 * stat bars, level and prices, and lets the player buy, upgrade or confirm it. Start restores the
 * saved skin index and the language. Each frame, Update rebuilds the stats and prices from
 * DataBaseScript and the saved level, then redraws the bars, buttons and labels from them. Buying
 * and upgrading change gold, ownership and level in DataManager's game data, and torobby saves the
 * chosen skin before loading the next scene.
 */
using UnityEngine;

public class Script_Skin : MonoBehaviour {

	/// <summary>
	/// Index of the character on show; btn_left and btn_right keep it between 0 and maxskin-1, and
	/// it indexes playerob, Char_Have and Char_Lv.
	/// </summary>
	private int state;
	public int maxskin;
	/// <summary>
	/// Stats for the shown character, refilled by checkchar every frame from DataGet.
	/// </summary>
	private int hp;
	private int damage;
	private float at_speed;

	public UILabel label_ability;

	public UILabel charname;
	public UISlider BAR_HP;
	public UISlider BAR_DAMAGE;
	public UISlider BAR_AT_SPEED;

	/// <summary>
	/// Prices for the shown character, recomputed by checkchar each frame; btn_buy and btn_upgrade
	/// charge whatever values they last held.
	/// </summary>
	private int price_buy;
	private int price_upgrade;
	public UILabel label_price_buy;
	public UILabel label_price_upgrade;
	public UILabel label_plus;

	public GameObject btn_buy_ob;
	public GameObject btn_upgrade_ob;
	public GameObject lock_ob;
	
	public GameObject sprite_gold;

	public AudioClip Click;
	public AudioClip Click_buy;
	public AudioClip Click_error;

	public GameObject[] playerob;

	/// <summary>
	/// A value of 1 selects the Korean strings in checkchar; any other value selects English.
	/// </summary>
	private int language;

	// Use this for initialization
	void Start () {
		// The saved skin index is restored first so that SetSkin shows it.
		state = PlayerPrefs.GetInt ("skin");
		SetSkin ();
		// Language is read here, before the first Update, so checkchar already sees it.
		language = PlayerPrefs.GetInt ("Language");
	}	
	// Update is called once per frame
	void Update () {
		// checkchar runs first because sethp and CheckSkin read the stats and prices it writes.
		checkchar ();
		sethp ();
		CheckSkin ();
	}

	void SetSkin () {
		// Every model is hidden and then only playerob[state] is shown, so state must be a valid
		// index into playerob.
		for (int i = 0; i < playerob.Length; i++) {
						playerob [i].SetActive (false);
				}
		playerob[state].SetActive(true);
	}

	void CheckSkin () {
		// Because this runs every frame, a purchase made in btn_buy changes the visible buttons on
		// the next frame.
		if (DataManager.Instance.gameData.Char_Have [state]) {
						lock_ob.SetActive (false);
						btn_buy_ob.SetActive (false);
						// The upgrade button shows only below level 18, so this screen offers no
						// upgrade once a character reaches level 18.
						if(DataManager.Instance.gameData.Char_Lv[state] < 18) {btn_upgrade_ob.SetActive(true);}
						else {btn_upgrade_ob.SetActive(false);}
				} else {
						lock_ob.SetActive (true);
						btn_buy_ob.SetActive (true);
						btn_upgrade_ob.SetActive (false);
				}
		//PRICE TXT
		label_price_buy.text = "" + price_buy;
		label_price_upgrade.text = "" + price_upgrade;

		//PLUS
		label_plus.text = "(LV. "+DataManager.Instance.gameData.Char_Lv[state]+")";
	}

	void sethp () {
		// Each bar is a fraction of a fixed top value: hp 110 gives 110/220 = 0.5, and damage 30
		// gives 30/75 = 0.4.
		BAR_HP.value = hp/220f;
		BAR_DAMAGE.value = damage/75f;
		// Attack speed is inverted, so a smaller value fills more of the bar: at_speed 0.44 gives
		// 0.22/0.44 = 0.5, and 0.22 gives 1.
		BAR_AT_SPEED.value = 0.22f / at_speed;
	}

	void checkchar () {
		// Each case fills the name, ability text, stats and prices for one of sixteen characters,
		// 0 to 15; any other state leaves the previous values in place.
		switch (state) {
						case 0:
				// Korean text is used when language is 1 and English otherwise; the bracketed hex
				// prefixes in later cases are NGUI colour codes.
				if(language == 1) {charname.text = "티모"; label_ability.text = "없음";}
				else
				{charname.text = "Teemo"; label_ability.text = "None";}
				// DataGet(character, level) is read at index 0 for damage (truncated to int), 1
				// for at_speed and 2 for hp.
				damage = (int) DataBaseScript.instance.DataGet (0, DataManager.Instance.gameData.Char_Lv [0]) [0];
				at_speed = DataBaseScript.instance.DataGet (0, DataManager.Instance.gameData.Char_Lv [0]) [1];
				hp = (int) DataBaseScript.instance.DataGet (0, DataManager.Instance.gameData.Char_Lv [0]) [2];
				// Character 0 costs nothing to buy.
				price_buy =0;
				// The upgrade cost rises with level: at level 2 it is 200 + 400*2 = 1000 gold.
				price_upgrade =200 + 400* DataManager.Instance.gameData.Char_Lv [0];
				break;
						case 1:
				if(language == 1) {charname.text = "코르키"; label_ability.text = "없음";}
				else
				{charname.text = "Corki"; label_ability.text = "None";}
				damage = (int) DataBaseScript.instance.DataGet (1, DataManager.Instance.gameData.Char_Lv [1]) [0];
				at_speed = DataBaseScript.instance.DataGet (1, DataManager.Instance.gameData.Char_Lv [1]) [1];
				hp = (int) DataBaseScript.instance.DataGet (1, DataManager.Instance.gameData.Char_Lv [1]) [2];
				price_buy = 1500;
				price_upgrade =200 + 500* DataManager.Instance.gameData.Char_Lv [1];
				break;
						case 2:
				if(language == 1) {charname.text = "베인"; label_ability.text = "[0088FF]빠른 공격속도";}
				else
				{charname.text = "Vayne"; label_ability.text = "[0088FF]Fast attack";}
				damage = (int) DataBaseScript.instance.DataGet (2, DataManager.Instance.gameData.Char_Lv [2]) [0];
				at_speed = DataBaseScript.instance.DataGet (2, DataManager.Instance.gameData.Char_Lv [2]) [1];
				hp = (int) DataBaseScript.instance.DataGet (2, DataManager.Instance.gameData.Char_Lv [2]) [2];
				price_buy = 5000;
				price_upgrade =200 + 600* DataManager.Instance.gameData.Char_Lv [2];
				break;
						case 3:
				if(language == 1) {charname.text = "마스터 이"; label_ability.text = "[00FF00]여려명 공격";}
				else
				{charname.text = "MasterYI"; label_ability.text = "[00FF00]Multiple attacks";}
				damage = (int) DataBaseScript.instance.DataGet (3, DataManager.Instance.gameData.Char_Lv [3]) [0];
				at_speed = DataBaseScript.instance.DataGet (3, DataManager.Instance.gameData.Char_Lv [3]) [1];
				hp = (int) DataBaseScript.instance.DataGet (3, DataManager.Instance.gameData.Char_Lv [3]) [2];	
				price_buy = 15000;
				// Example: at level 1 the upgrade costs 300 + 850*1 = 1150 gold.
				price_upgrade =300 + 850* DataManager.Instance.gameData.Char_Lv [3];				
				break;
						case 4:
				if(language == 1) {charname.text = "리 신"; label_ability.text = "[0088FF]적 관통";}
				else
				{charname.text = "Leesin"; label_ability.text = "[0088FF]Penetrating enemy";}
				damage = (int) DataBaseScript.instance.DataGet (4, DataManager.Instance.gameData.Char_Lv [4]) [0];
				at_speed = DataBaseScript.instance.DataGet (4, DataManager.Instance.gameData.Char_Lv [4]) [1];
				hp = (int) DataBaseScript.instance.DataGet (4, DataManager.Instance.gameData.Char_Lv [4]) [2];
				price_buy = 25000;
				price_upgrade =300 + 950* DataManager.Instance.gameData.Char_Lv [4];				
				break;
						case 5:
				if(language == 1) {charname.text = "아리"; label_ability.text = "[0088FF]적 관통(빠른공격)";}
				else
				{charname.text = "Ahri"; label_ability.text = "[0088FF]Penetrating enemy(FastAttack)";}
				damage = (int) DataBaseScript.instance.DataGet (5, DataManager.Instance.gameData.Char_Lv [5]) [0];
				at_speed = DataBaseScript.instance.DataGet (5, DataManager.Instance.gameData.Char_Lv [5]) [1];
				hp = (int) DataBaseScript.instance.DataGet (5, DataManager.Instance.gameData.Char_Lv [5]) [2];
				price_buy = 50000;
				// This character has the highest buy price here but a small upgrade step: at level
				// 3 an upgrade costs 100 + 100*3 = 400.
				price_upgrade =100 + 100* DataManager.Instance.gameData.Char_Lv [5];
				break;
						case 6:
				if(language == 1) {charname.text = "이즈리얼"; label_ability.text = "[0088FF]없음";}
				else
				{charname.text = "Ezreal"; label_ability.text = "[0088FF]None";}
				damage = (int) DataBaseScript.instance.DataGet (6, DataManager.Instance.gameData.Char_Lv [6]) [0];
				at_speed = DataBaseScript.instance.DataGet (6, DataManager.Instance.gameData.Char_Lv [6]) [1];
				hp = (int) DataBaseScript.instance.DataGet (6, DataManager.Instance.gameData.Char_Lv [6]) [2];
				price_buy = 2000;
				price_upgrade =200 + 400* DataManager.Instance.gameData.Char_Lv [6];				
				break;
						case 7:
				if(language == 1) {charname.text = "트리스티나"; label_ability.text = "[00FF00]적 관통(2)";}
				else
				{charname.text = "Tristana"; label_ability.text = "[00FF00]Penetrating enemy";}
				damage = (int) DataBaseScript.instance.DataGet (7, DataManager.Instance.gameData.Char_Lv [7]) [0];
				at_speed = DataBaseScript.instance.DataGet (7, DataManager.Instance.gameData.Char_Lv [7]) [1];
				hp = (int) DataBaseScript.instance.DataGet (7, DataManager.Instance.gameData.Char_Lv [7]) [2];
				price_buy = 3000;
				price_upgrade =200 + 400* DataManager.Instance.gameData.Char_Lv [7];				
				break;
						case 8:
				if(language == 1) {charname.text = "그레이브즈"; label_ability.text = "[00FF00]없음";}
				else
				{charname.text = "Graves"; label_ability.text = "[00FF00]None";}
				damage = (int) DataBaseScript.instance.DataGet (8, DataManager.Instance.gameData.Char_Lv [8]) [0];
				at_speed = DataBaseScript.instance.DataGet (8, DataManager.Instance.gameData.Char_Lv [8]) [1];
				hp = (int) DataBaseScript.instance.DataGet (8, DataManager.Instance.gameData.Char_Lv [8]) [2];
				price_buy = 2500;
				price_upgrade =100 + 200* DataManager.Instance.gameData.Char_Lv [8];				
				break;
						case 9:
				if(language == 1) {charname.text = "카타리나"; label_ability.text = "[00FF00]적 관통(3)";}
				else
				{charname.text = "Katarina"; label_ability.text = "[00FF00]Penetrating enemy(3)";}
				damage = (int) DataBaseScript.instance.DataGet (9, DataManager.Instance.gameData.Char_Lv [9]) [0];
				at_speed = DataBaseScript.instance.DataGet (9, DataManager.Instance.gameData.Char_Lv [9]) [1];
				hp = (int) DataBaseScript.instance.DataGet (9, DataManager.Instance.gameData.Char_Lv [9]) [2];
				price_buy = 4000;
				price_upgrade =200 + 400* DataManager.Instance.gameData.Char_Lv [9];				
				break;
						case 10:
				if(language == 1) {charname.text = "카직스"; label_ability.text = "[00FF00]높은 데미지(고립)";}
				else
				{charname.text = "Khazix"; label_ability.text = "[00FF00]High Damage";}
				damage = (int) DataBaseScript.instance.DataGet (10, DataManager.Instance.gameData.Char_Lv [10]) [0];
				at_speed = DataBaseScript.instance.DataGet (10, DataManager.Instance.gameData.Char_Lv [10]) [1];
				hp = (int) DataBaseScript.instance.DataGet (10, DataManager.Instance.gameData.Char_Lv [10]) [2];
				price_buy = 4500;
				price_upgrade =150 + 400* DataManager.Instance.gameData.Char_Lv [10];				
				break;
						case 11:
				if(language == 1) {charname.text = "애쉬"; label_ability.text = "[00FF00]관통(2)";}
				else
				{charname.text = "Ashe"; label_ability.text = "[00FF00]Penetrating enemy(2)";}
				damage = (int) DataBaseScript.instance.DataGet (11, DataManager.Instance.gameData.Char_Lv [11]) [0];
				at_speed = DataBaseScript.instance.DataGet (11, DataManager.Instance.gameData.Char_Lv [11]) [1];
				hp = (int) DataBaseScript.instance.DataGet (11, DataManager.Instance.gameData.Char_Lv [11]) [2];
				price_buy = 3000;
				price_upgrade =100 + 300* DataManager.Instance.gameData.Char_Lv [11];				
				break;
						case 12:
				if(language == 1) {charname.text = "징크스"; label_ability.text = "[00FF00]높은 데미지";}
				else
				{charname.text = "Jinx"; label_ability.text = "[00FF00]High Damaged";}
				damage = (int) DataBaseScript.instance.DataGet (12, DataManager.Instance.gameData.Char_Lv [12]) [0];
				at_speed = DataBaseScript.instance.DataGet (12, DataManager.Instance.gameData.Char_Lv [12]) [1];
				hp = (int) DataBaseScript.instance.DataGet (12, DataManager.Instance.gameData.Char_Lv [12]) [2];
				price_buy = 3200;
				price_upgrade =100 + 300* DataManager.Instance.gameData.Char_Lv [12];				
				break;
						case 13:
				if(language == 1) {charname.text = "가렌"; label_ability.text = "[00FF00]높은체력(2)";}
				else
				{charname.text = "Garen"; label_ability.text = "[00FF00]High Health";}
				damage = (int) DataBaseScript.instance.DataGet (13, DataManager.Instance.gameData.Char_Lv [13]) [0];
				at_speed = DataBaseScript.instance.DataGet (13, DataManager.Instance.gameData.Char_Lv [13]) [1];
				hp = (int) DataBaseScript.instance.DataGet (13, DataManager.Instance.gameData.Char_Lv [13]) [2];
				price_buy = 3500;
				price_upgrade =100 + 300* DataManager.Instance.gameData.Char_Lv [13];				
				break;
						case 14:
				if(language == 1) {charname.text = "르블랑"; label_ability.text = "[00FF00]높은데미지";}
				else
				{charname.text = "Leblanc"; label_ability.text = "[00FF00]High Damaged";}
				damage = (int) DataBaseScript.instance.DataGet (14, DataManager.Instance.gameData.Char_Lv [14]) [0];
				at_speed = DataBaseScript.instance.DataGet (14, DataManager.Instance.gameData.Char_Lv [14]) [1];
				hp = (int) DataBaseScript.instance.DataGet (14, DataManager.Instance.gameData.Char_Lv [14]) [2];
				price_buy = 3000;
				price_upgrade =100 + 300* DataManager.Instance.gameData.Char_Lv [14];				
				break;
						case 15:
				if(language == 1) {charname.text = "케이틀린"; label_ability.text = "[00FF00]관통(3)";}
				else
				{charname.text = "Caitlyn"; label_ability.text = "[00FF00]Penetrating enemy(3)";}
				damage = (int) DataBaseScript.instance.DataGet (15, DataManager.Instance.gameData.Char_Lv [15]) [0];
				at_speed = DataBaseScript.instance.DataGet (15, DataManager.Instance.gameData.Char_Lv [15]) [1];
				hp = (int) DataBaseScript.instance.DataGet (15, DataManager.Instance.gameData.Char_Lv [15]) [2];
				price_buy = 2400;
				price_upgrade =100 + 250* DataManager.Instance.gameData.Char_Lv [15];				
				break;
				}
	}

	/// <summary>
	/// Confirms the shown character: an owned one is saved as the skin and the loading scene opens;
	/// otherwise the view returns to the saved skin.
	/// </summary>
	void torobby (){
		if (DataManager.Instance.gameData.Char_Have [state]) {
				
				audio.PlayOneShot(Click);
				PlayerPrefs.SetInt("skin",state);
				Application.LoadLevel("loading_torobby");
			} else {
				// Restoring from PlayerPrefs undoes any browsing done with btn_left and btn_right.
				state = PlayerPrefs.GetInt ("skin");
				SetSkin();
						audio.PlayOneShot (Click_error);
				}
	}

	void btn_right () {
		// With maxskin 16, the highest reachable state is 15, which is the last case in checkchar.
		if(state < maxskin -1) {
			state++;
			SetSkin();
						audio.PlayOneShot (Click);
			} 
		else {audio.PlayOneShot (Click_error);}
	}

	/// <summary>
	/// Like btn_right, this only moves the preview; nothing is saved until torobby.
	/// </summary>
	void btn_left () {
		if(state > 0) {
			state--;
			SetSkin();
						audio.PlayOneShot (Click);
			}
		else {audio.PlayOneShot (Click_error);}
	}

	void btn_buy () {
		// LoadData runs before the check and SaveData after the change, so each purchase is a
		// load, modify and save sequence.
		DataManager.Instance.LoadData();
		// price_buy holds whatever checkchar set on the last frame for this state.
		if(DataManager.Instance.gameData.gold >= price_buy)
		{ DataManager.Instance.gameData.Char_Have[state] = true;
			DataManager.Instance.gameData.gold -= price_buy;
			DataManager.Instance.SaveData();
			audio.PlayOneShot (Click_buy);
		// After a successful purchase, reports a "BuyItem" event to the Adbrix plugin.
		IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("BuyItem");}
		else {audio.PlayOneShot (Click_error);}
	}

	void btn_upgrade () {
		DataManager.Instance.LoadData();
		// Example: 1000 gold against an upgrade price of 1000 passes, since the test is >=, and
		// leaves 0 gold.
		if(DataManager.Instance.gameData.gold >= price_upgrade)
		{ DataManager.Instance.gameData.Char_Lv[state] ++;
			DataManager.Instance.gameData.gold -= price_upgrade;
			DataManager.Instance.SaveData();
			audio.PlayOneShot (Click_buy);
			}
		else {audio.PlayOneShot (Click_error);}
	}
}
