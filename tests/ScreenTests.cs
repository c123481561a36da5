/*
 * Drives the menu screens by sending button messages, keys and frames. The screens are the lobby,
 * mode picker, stage select, shop, event banners, sound, language, scene changes and fades. The
 * tests then check which children are active, sprite and label text, PlayerPrefs and requested
 * scenes. Levels lists every scene load in log order, so a test can assert the whole sequence
 * while Engine.level holds the current one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : Scene
{
	bool On (string name) => Find (name).activeSelf;
	/// <summary>
	/// The range l[6..] drops the six characters of "level ", space included.
	/// </summary>
	static string[] Levels => Engine.log.Where (l => l.StartsWith ("level ")).Select (l => l[6..]).ToArray ();

	[Fact]
	public void Lobby ()
	{
		// Escape on the lobby opens the exit panel and hides the normal UI and the player model.
		Run (@"add lobby Robby_Script
set lobby.Robby_Script.Facebook_URL fb
set lobby.Robby_Script.Google_URL gp
frame
key Escape
frame");
		Assert.True (On ("lobby.UI_EXIT") && !On ("lobby.UI_NORMAL") && !On ("lobby.OB_PLAYER"));
		Run (@"send lobby toresume
frame");
		Assert.True (On ("lobby.UI_NORMAL") && !On ("lobby.UI_EXIT"));
		Run (@"send lobby tooption
send lobby tobgm
send lobby toeffect
frame");
		Assert.True (On ("lobby.UI_OPTION") && !On ("lobby.UI_NORMAL"));
		Assert.Equal ("BTN_OFF", Get<UISprite> ("lobby.BGM_SPRITE").spriteName);
		Assert.Equal ("BTN_OFF", Get<UISprite> ("lobby.EFFECT_SPRITE").spriteName);
		// The bitwise AND is 1 only if both flags are 1, so one assert covers both toggles.
		Assert.Equal (1, PlayerPrefs.GetInt ("bgm_off") & PlayerPrefs.GetInt ("effect_off"));
		// The toexit send starts a delayed quit: nothing has quit after 20 frames, but it has
		// after 40.
		Run (@"send lobby tobgm
send lobby tofacebook
send lobby torate
send lobby tonanoo
send lobby toother
send lobby toexit
frame 20");
		Assert.Equal ("BTN_ON", Get<UISprite> ("lobby.BGM_SPRITE").spriteName);
		// The four link sends yield only three open lines, two of them the configured fb and gp.
		Assert.True (Logged ("open fb") && Logged ("open gp") && Engine.log.Count (l => l.StartsWith ("open ")) == 3);
		Assert.True (Logged ("IGAWorks promotion YOUR_PROMOTION_ID") && Logged ("IGAWorks session ended"));
		Assert.False (Logged ("quit"));
		Run ("frame 20");
		Assert.True (Logged ("quit"));
		Assert.False (On ("lobby.UI_EXIT") || On ("lobby.UI_NORMAL") || On ("lobby.OB_PLAYER") || On ("lobby.UI_OPTION"));
		Run (@"send lobby SetLanguage 0
send lobby SetLanguage 1
send lobby SetLanguage 1
send lobby togame
send lobby toshop
send lobby toweapon
send lobby toskin");
		// After SetLanguage 0, 1 and 1 the saved Language is 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("Language"));
		Assert.Equal (new[] { "robby", "runmode", "shop", "weapon", "loading_toskin" }, Levels);
	}

	[Fact]
	public void ModePicker ()
	{
		// At the first mode leftbtn keeps p0, and two rightbtn sends end on p1.
		Run (@"add p0
add p1
add mode Runmode_Script
set mode.Runmode_Script.UI_MODE[0] p0
set mode.Runmode_Script.UI_MODE[1] p1
add boss UIButtonMessageInt
set boss.UIButtonMessageInt.num 3
set boss.UIButtonMessageInt.functionName toboss
set boss.UIButtonMessageInt.target mode
frame
send mode leftbtn");
		Assert.True (On ("p0") && !On ("p1"));
		Run (@"send mode rightbtn
send mode rightbtn");
		Assert.True (On ("p1") && !On ("p0"));
		// The boss button calls toboss on mode with num 3, which saves Mode 2 and BossNum 3.
		Run ("send boss OnClick");
		Assert.Equal (2, PlayerPrefs.GetInt ("Mode"));
		Assert.Equal (3, PlayerPrefs.GetInt ("BossNum"));
		Run (@"send mode tosurvival
send mode torobby
send mode tostage");
		// tosurvival leaves Mode 0. Loading_toboss comes from the boss click, then one scene
		// follows for each send.
		Assert.Equal (0, PlayerPrefs.GetInt ("Mode"));
		Assert.Equal (new[] { "Loading_toboss", "Loading", "robby", "stagemode" }, Levels);
	}

	/// <summary>
	/// Two stage buttons call stage_go on sm with their num; maxstage 100 bounds the stage numbers.
	/// </summary>
	const string stages = @"add dm DataManager
add sm StageMode_Script
set sm.StageMode_Script.maxstage 100
add b1 Btn_Stage
set b1.Btn_Stage.num 1
set b1.Btn_Stage.functionName stage_go
set b1.Btn_Stage.target sm
add b2 Btn_Stage
set b2.Btn_Stage.num 2
set b2.Btn_Stage.functionName stage_go
set b2.Btn_Stage.target sm
";

	[Fact]
	public void StageSelect ()
	{
		// On a new save only stage 1 is open. leftbtn and stage_go 2 log CLICK_ERROR, rightbtn
		// logs CLICK, and no scene loads.
		Run (stages + @"frame
send sm leftbtn
send sm rightbtn
send sm stage_go 2");
		Assert.Equal (Color.green, Get<UISprite> ("sm.STAGE_SPRITER[1]").color);
		Assert.Equal (Color.gray, Get<UISprite> ("sm.STAGE_SPRITER[2]").color);
		Assert.Equal ("1", Get<UILabel> ("b1.Label_StageNumber").text);
		Assert.True (!On ("b1.LockImg") && On ("b2.LockImg"));
		Assert.True (On ("sm.UI_STAGE[1]") && !On ("sm.UI_STAGE[0]"));
		Assert.Equal (new[] { "sound sm.CLICK_ERROR", "sound sm.CLICK", "sound sm.CLICK_ERROR" }, Engine.log.Where (l => l.StartsWith ("sound")));
		Assert.Null (Engine.level);
		// Clicking the open stage 1 button loads the stage game and stores Stage, Mode and
		// STAGE_MODE_SELECT as 1.
		Run ("send b1 OnClick");
		Assert.Equal ("loading_tostagegame", Engine.level);
		Assert.Equal (1, PlayerPrefs.GetInt ("Stage"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Mode"));
		Assert.Equal (1, PlayerPrefs.GetInt ("STAGE_MODE_SELECT"));
	}

	[Fact]
	public void LockedStageSendsNothingAndStagePastSaveIsRefused ()
	{
		// b2 is locked and set to trigger on release, so a press alone logs no sound. Stage 150
		// lies beyond maxstage 100 and must be refused with CLICK_ERROR, not an error line.
		Run (stages + @"set b2.Btn_Stage.trigger OnRelease
frame
send b2 OnPress");
		Assert.DoesNotContain (Engine.log, l => l.StartsWith ("sound"));
		Run ("send sm stage_go 150");
		Assert.True (Logged ("sound sm.CLICK_ERROR"));
		Assert.DoesNotContain (Engine.log, l => l.StartsWith ("error"));
	}

	[Fact]
	public void ShopTabs ()
	{
		// Saving shop 1 first opens the gem tab. The active tab's sprite is R2 and the other tab's
		// is R1.
		PlayerPrefs.SetInt ("shop", 1);
		Run (@"add shop Script_Shop
frame");
		Assert.True (On ("shop.gemobob") && !On ("shop.goldob"));
		Assert.Equal ("R2", Get<UISprite> ("shop.sp_gem").spriteName);
		Run (@"send shop togold
frame");
		Assert.True (On ("shop.goldob") && !On ("shop.gemobob"));
		Assert.Equal ("R2", Get<UISprite> ("shop.sp_gold").spriteName);
		Assert.Equal ("R1", Get<UISprite> ("shop.sp_gem").spriteName);
		Run (@"send shop togem
frame");
		Assert.True (On ("shop.gemobob"));
		Run (@"send shop tofreegems
send shop torobby");
		Assert.Equal (new[] { "freegem", "robby" }, Levels);
	}

	[Fact]
	public void EventBanners ()
	{
		// With event 2 and event_buy 5, only the lobby's shop and game banners show.
		PlayerPrefs.SetInt ("event", 2);
		PlayerPrefs.SetInt ("event_buy", 5);
		Run (@"add r Event_Robby
add m Event_Mode
add s Event_Shop
add g Event_Game
frame");
		Assert.True (On ("r.Event_Shop") && On ("r.Event_Game"));
		Assert.False (On ("m.Event_Gold2x") || On ("s.Event_Gold") || On ("s.Event_Gem") || On ("g.Event_Gold"));
		PlayerPrefs.SetInt ("event", 1);
		PlayerPrefs.SetInt ("event_buy", 2);
		PlayerPrefs.SetInt ("Mode", 1);
		// frame 0 is run before the clear banner is hidden, and the next frame must turn it back
		// on. Here event 1 with event_buy 2 and Mode 1 shows the mode, gem and game banners.
		Run (@"add m1 Event_Mode
add s1 Event_Shop
add g1 Event_Game
frame 0");
		// the clear screen's banner starts hidden, as in the scene
		Find ("g1.Event_Gold_CLEAR").SetActive (false);
		Run ("frame");
		Assert.True (On ("m1.Event_Gold2x") && On ("s1.Event_Gem") && On ("g1.Event_Gold") && On ("g1.Event_Gold_CLEAR"));
		Assert.False (On ("s1.Event_Gold"));
		PlayerPrefs.SetInt ("event", 0);
		PlayerPrefs.SetInt ("event_buy", 1);
		Run (@"add r2 Event_Robby
add s2 Event_Shop
frame");
		Assert.True (On ("r2.Event_Shop") && On ("s2.Event_Gold"));
		Assert.False (On ("r2.Event_Game") || On ("s2.Event_Gem"));
	}

	[Fact]
	public void SoundSettings ()
	{
		// bgm_off mutes the bgm source and effect_off mutes effect sources. An effect_off
		// component with BGM true follows bgm_off instead.
		PlayerPrefs.SetInt ("bgm_off", 1);
		Run (@"add music AudioSource bgm
add fx AudioSource effect_off
add fxbgm AudioSource effect_off
set fxbgm.effect_off.BGM true
add tg ToGame
frame");
		var music = Get<AudioSource> ("music");
		Assert.True (music.mute && !Get<AudioSource> ("fx").mute && Get<AudioSource> ("fxbgm").mute);
		PlayerPrefs.SetInt ("bgm_off", 0);
		PlayerPrefs.SetInt ("effect_off", 1);
		Run (@"add fx2 AudioSource effect_off
add fxbgm2 AudioSource effect_off
set fxbgm2.effect_off.BGM true
send tg OnClick
frame");
		Assert.True (!music.mute && Get<AudioSource> ("fx2").mute && !Get<AudioSource> ("fxbgm2").mute);
		// The bgm key also drives the music: 1 mutes it, and 2 unmutes it even with bgm_off 1.
		PlayerPrefs.SetInt ("bgm", 1);
		Run ("frame");
		Assert.True (music.mute);
		PlayerPrefs.SetInt ("bgm", 0);
		Run ("frame");
		PlayerPrefs.SetInt ("bgm", 2);
		PlayerPrefs.SetInt ("bgm_off", 1);
		Run ("frame");
		Assert.False (music.mute);
	}

	[Fact]
	public void Language ()
	{
		// TestMode with Language_ Janpan overrides the saved Language 1, storing 2 and showing the
		// JAP text.
		PlayerPrefs.SetInt ("Language", 1);
		Run (@"add label UILabel Language_Set
set label.Language_Set.KOR ko
set label.Language_Set.JAP ja
add test Language_Test
set test.Language_Test.TestMode true
set test.Language_Test.Language_ Janpan
frame");
		Assert.Equal ("ja", Get<UILabel> ("label").text);
		Assert.Equal (2, PlayerPrefs.GetInt ("Language"));
	}

	[Fact]
	public void LanguageCases ()
	{
		// Language 0 to 3 pick ENG, KOR, JAP and CHA; 4 matches none, so the label keeps "old".
		for (int i = 0; i < 5; i++) {
			PlayerPrefs.SetInt ("Language", i);
			// a Language_Test out of test mode changes nothing
			Run ($@"add l{i} UILabel Language_Set
set l{i}.UILabel.text old
set l{i}.Language_Set.ENG en
set l{i}.Language_Set.KOR ko
set l{i}.Language_Set.JAP ja
set l{i}.Language_Set.CHA zh
add t{i} Language_Test
frame");
		}
		Assert.Equal (new[] { "en", "ko", "ja", "zh", "old" }, Enumerable.Range (0, 5).Select (i => Get<UILabel> ("l" + i).text));
	}

	[Fact]
	public void SceneFlow ()
	{
		// targetFrameRate is cleared first so the 60 proves FPS60 set it.
		Application.targetFrameRate = 0;
		Run (@"add fps FPS60
add back ToBackBtn
set back.ToBackBtn.BackScene robby
frame 2");
		Assert.Equal (60, Application.targetFrameRate);
		Assert.Null (Engine.level);
		// a paused run leaves time stopped
		Time.timeScale = 0;
		// Escape with ToBackBtn loads robby. The loading bar is half full after 61 frames of a
		// 2-second Time_Next even though timeScale is 0.
		Run (@"key Escape
frame
add ld loading
set ld.loading.Time_Next 2
set ld.loading.NextScene game
frame 61");
		Assert.Equal (0.5, Get<UISlider> ("ld.persent_bar").value, 2);
		Assert.Equal ("robby", Engine.level);
		// 65 more frames finish loading game, and the ToShop and ToGame clicks then add shop and
		// game.
		Run (@"frame 65
add tg ToGame
add ts ToShop
send ts OnClick
send tg OnClick");
		Assert.Equal (new[] { "robby", "game", "shop", "game" }, Levels);
	}

	[Fact]
	public void Fades ()
	{
		// A fade-in with TransTime 1 is at about half alpha after 30 frames and loads NextScne
		// only once alpha reaches 1.
		Run (@"add in UISprite NextScene_Alpha
set in.NextScene_Alpha.TransTime 1
set in.NextScene_Alpha.NextScne a
frame 30");
		Assert.Equal (0.5, Get<UISprite> ("in").color.a, 1);
		Assert.Null (Engine.level);
		Run ("frame 35");
		Assert.Equal (new[] { "a" }, Levels);
		Assert.True (Get<UISprite> ("in").color.a >= 1);
		// The fade-out is near 0 alpha after 65 frames while the scene is still a, and loads b
		// within 60 more frames.
		Run (@"add out UISprite NextScene_Alpha
set out.NextScene_Alpha.ThisType FadeOut
set out.NextScene_Alpha.TransTime 1
set out.NextScene_Alpha.WaitTime 1
set out.NextScene_Alpha.NextScne b
frame 65");
		Assert.Equal (0, Get<UISprite> ("out").color.a, 1);
		Assert.Equal ("a", Engine.level);
		Run ("frame 60");
		Assert.Equal ("b", Engine.level);
	}
}
