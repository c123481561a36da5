/*
 * Checks the hero shop screen and the save it writes. Save stores gold and hero 0's level, then
 * button sends on the Script_Skin object browse, buy and upgrade heroes. The asserts read labels,
 * slider bars and GameData. SaveOutlivesRestart also reads the raw PlayerPrefs entry to check it
 * is stored under a hashed key and encrypted.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

public class SaveTests : Scene
{
	const string Skin = @"add db DataBaseScript
add skin Script_Skin
set skin.Script_Skin.maxskin 2
frame
";

	static GameData Data => DataManager.Instance.gameData;

	/// <summary>
	/// Sets gold and hero 0's level and then saves, so the screen starts from a stored save.
	/// </summary>
	static void Save (int gold, int lv0 = 0)
	{
		Data.gold = gold;
		Data.Char_Lv[0] = lv0;
		DataManager.Instance.SaveData ();
	}

	string Text (string name) => Get<UILabel> ("skin." + name).text;
	bool Shown (string name) => Find ("skin." + name).activeSelf;
	float Bar (string name) => Get<UISlider> ("skin." + name).value;

	[Fact]
	public void Heroes ()
	{
		Save (2000);
		PlayerPrefs.SetInt ("Language", 1);
		Run (Skin + @"send skin btn_right
send skin btn_left
send skin btn_right
frame");
		Assert.True (Shown ("playerob[1]") && !Shown ("playerob[0]"));
		Assert.Equal ("코르키 없음 1500 200 (LV. 0)", string.Join (" ", new[] { "charname", "label_ability", "label_price_buy", "label_price_upgrade", "label_plus" }.Select (Text)));
		Assert.Equal (new[] { 50 / 220f, 12 / 75f, 0.22f / 0.4f }, new[] { Bar ("BAR_HP"), Bar ("BAR_DAMAGE"), Bar ("BAR_AT_SPEED") });
		Assert.True (Shown ("lock_ob") && Shown ("btn_buy_ob") && !Shown ("btn_upgrade_ob"));

		Run (@"send skin btn_buy
send skin btn_upgrade
frame");
		// 2000 minus the 1500 buy price and the 200 upgrade price leaves 300.
		Assert.Equal (300, Data.gold);
		Assert.True (Data.Char_Have[1]);
		Assert.Equal ("(LV. 1) 700", Text ("label_plus") + " " + Text ("label_price_upgrade"));
		Assert.Equal (13 / 75f, Bar ("BAR_DAMAGE"));
		Assert.True (!Shown ("lock_ob") && !Shown ("btn_buy_ob") && Shown ("btn_upgrade_ob"));
		Assert.True (Logged ("sound skin.Click_buy") && Logged ("IGAWorks first time BuyItem"));

		Run ("send skin torobby");
		Assert.Equal (1, PlayerPrefs.GetInt ("skin"));
		Assert.Equal ("loading_torobby", Engine.level);
	}

	[Fact]
	public void SaveOutlivesRestart ()
	{
		Assert.True (Data.Char_Have[0]);
		Data.maxscore = 750;
		Data.maxclearstage = 4;
		Save (2000);
		Run (Skin + @"send skin btn_right
frame
send skin btn_buy
send skin btn_upgrade");
		Engine.Reset ();
		// Engine.Reset between the buy and the check shows these values come back from storage.
		Assert.Equal (new[] { 300, 750, 4, 1 }, new[] { Data.gold, Data.maxscore, Data.maxclearstage, Data.Char_Lv[1] });
		Assert.True (Data.Char_Have[1] && Data.Char_Have[0] && !Data.Char_Have[2]);

		// No key or value may contain gold in plain text, and no key may be gameData itself.
		Assert.DoesNotContain (PlayerPrefs.All, p => (p.Key + p.Value).Contains ("gold") || p.Key == "gameData");
		var des = TripleDES.Create ();
		des.Key = MD5.HashData (Encoding.UTF8.GetBytes ("DataManager"));
		des.Mode = CipherMode.ECB;
		// The key is the MD5 of gameData read back as a UTF-8 string. The base64 value decrypts
		// with TripleDES in ECB mode under the MD5 of DataManager.
		var stored = Convert.FromBase64String (PlayerPrefs.All[Encoding.UTF8.GetString (MD5.HashData (Encoding.UTF8.GetBytes ("gameData")))]);
		Assert.Contains ("\"gold\":300", Encoding.UTF8.GetString (des.CreateDecryptor ().TransformFinalBlock (stored, 0, stored.Length)));
	}

	[Fact]
	public void HeroRows ()
	{
		Run (@"add db DataBaseScript
frame");
		var db = Get<DataBaseScript> ("db");
		// DataGet(i, 2) yields three values for each of 17 rows; the last row is all zeros.
		Assert.Equal (new[] {
			12, .5f, 60, 14, .4f, 60, 9, .25f, 60, 24, .7f, 60, 29, .75f, 84, 36, .35f, 48, 15, .4f, 65, 15, .5f, 55,
			16, .35f, 72, 10, .45f, 38, 36, .55f, 43, 12, .32f, 38, 24, .48f, 38, 24, .5f, 72, 31, .45f, 48, 12, .35f, 36,
			0, 0, 0 }, Enumerable.Range (0, 17).SelectMany (i => db.DataGet (i, 2)));
	}

	[Fact]
	public void HeroLimits ()
	{
		// 1499 is one below the 1500 buy price, so the buy must fail and gold stay unchanged.
		Save (1499, 17);
		Run (Skin + @"send skin btn_upgrade
send skin btn_left
send skin btn_right
send skin btn_right
frame
send skin btn_buy
send skin torobby");
		Assert.Equal (5, Engine.log.Count (l => l == "sound skin.Click_error"));
		Assert.True (Shown ("playerob[0]") && !Shown ("playerob[1]"));
		Assert.Null (Engine.level);
		Assert.Equal (1499, Data.gold);
		Assert.True (!Data.Char_Have[1] && Data.Char_Lv[0] == 17);

		Save (7000, 17);
		Run ("frame");
		Assert.True (Shown ("btn_upgrade_ob"));
		Run (@"send skin btn_upgrade
frame");
		Assert.Equal (18, Data.Char_Lv[0]);
		Assert.Equal ("(LV. 18)", Text ("label_plus"));
		Assert.False (Shown ("btn_upgrade_ob"));
	}
}
