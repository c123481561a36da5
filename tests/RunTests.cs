/*
 * Exercises the running game through scripted scenes. Each test builds a scene from the Setup
 * text, and Start can add objects that are named and tagged alike. The tests then advance frames
 * and inject touches, sends and leaves. Afterwards they check positions, static counters on Game,
 * MapManager and Player_Script, the engine log and PlayerPrefs. Setup comes first because later
 * commands refer by name to the player, the shot prefab and the map it adds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Scene
{
	/// <summary>
	/// Base scene for most tests. The db object is added and a frame is run before the game objects
	/// exist. The shot prefab is wired into bullet[0] so the player can fire, and piece into
	/// maps[0] for the map. The speeds and maplength set here are the numbers the position and
	/// speed asserts below rely on.
	/// </summary>
	const string Setup = @"add db DataBaseScript
frame
add game Game
add player Player_Script CharacterController
set player.Player_Script.speed_player 8
set player.Player_Script.upingspeed 1.5
set player.Player_Script.gravity 1
set player.Player_Script.jumppower 0.3
prefab shot Bullet Rigidbody
set shot.Bullet.speed 1000
set shot.Bullet.destime 2
set shot.Bullet.pass 1
set player.Player_Script.bullet[0] shot
prefab piece
add map MapManager
set map.MapManager.maplength 20
set map.MapManager.playerob player
set map.MapManager.maps[0] piece
";

	/// <summary>The run scene with one object per tag, named after its tag.</summary>
	void Start (string tags, string more) =>
		Run (Setup + string.Concat (tags.Split (' ').Select (t => $"add {t}\ntag {t} {t}\n")) + more);

	/// <summary>
	/// Counts exact matches, so a test can tell two gun sounds from three; Logged only says whether
	/// a line appears at all.
	/// </summary>
	static int Count (string line) => Engine.log.Count (l => l == line);

	static float X (GameObject go) => go.transform.position.x;

	[Fact]
	public void HeroRuns ()
	{
		// Gold comes from Start, so touching Gold hits an object whose name and tag are both Gold;
		// the three camera objects are checked at the end of the test.
		Start ("Gold", @"add cam CamFollow
set cam.CamFollow.playerob player
set cam.CamFollow.xpos 3
add cam2 Cam_Follow Cam_Player
set cam2.Cam_Follow.TargetPos player
set cam2.Cam_Player.playerob player
add cam3 Cam_Move_Script
set cam3.Cam_Move_Script.playerob player
frame 60
touch player Gold");
		var player = Find ("player");
		// With speed_player 8, sixty frames should carry the player to x of about 8. Precision 1
		// rounds both sides to one decimal, so 7.96 passes but 7.8 fails.
		Assert.Equal (8, X (player), 1);
		Assert.Equal (0, player.transform.position.y);
		Assert.Equal (1, player.transform.rotation.w);
		Assert.Equal (1, Game.gold);
		// Jump must lift the player above 1 within ten frames and log the jump sound.
		Run ("send player Jump\nframe 10");
		Assert.True (player.transform.position.y > 1);
		Assert.True (Logged ("sound player.SFX_JUMP"));
		// By the end of these frames the player is back at y 0. Holding attack for 45 frames gives
		// two gun sounds and leaves the attack icon roughly half filled.
		Run ("frame 50\nsend player Attack_in\nframe 45");
		Assert.Equal (0, player.transform.position.y);
		Assert.Equal (2, Count ("sound player.SFX_GUN[0]"));
		Assert.InRange (Get<UISprite> ("player.Icon_Attack").fillAmount, 0.4f, 0.6f);
		// After Attack_out, 120 more frames must add no gun sound; the count stays at two.
		Run ("send player Attack_out\nframe 120");
		Assert.Equal (2, Count ("sound player.SFX_GUN[0]"));
		Assert.Equal (2, MapManager.mapnum);
		// The expected 11 equals speed_player 8 plus 1.5 twice, matching mapnum 2.
		Assert.Equal (11, Player_Script.speed);
		Assert.Equal (60, X (Find ("piece")));
		// The cam object keeps xpos 3 ahead of the player to three decimals. Cam2 trails by at
		// most half a unit, and cam3 matches to two decimals.
		Assert.Equal (X (player) + 3, X (Find ("cam")), 3);
		Assert.InRange (X (Find ("cam2")), X (player) - 0.5f, X (player));
		// Cam2's height is compared exactly, so any change to its follow math shows up here.
		Assert.Equal (2.672876f, Find ("cam2").transform.position.y);
		Assert.Equal (X (player), X (Find ("cam3")), 2);
	}

	[Fact]
	public void SpeedCappedAt15 ()
	{
		// With upingspeed 10, two map steps would reach 8 plus 20, or 28, so the expected 15 shows
		// the cap.
		Run (Setup + "set player.Player_Script.upingspeed 10\nframe 300");
		Assert.Equal (2, MapManager.mapnum);
		Assert.Equal (15, Player_Script.speed);
	}

	[Fact]
	public void ShotsAndEnemies ()
	{
		// The enemy sits at x 5 with hp 15. That x is where the blood effect is expected after the
		// first hit.
		Start ("Gold", @"add enemy Enemy
tag enemy Enemy
set enemy.Enemy.hp 15
set enemy.Transform.position 5,0,0
add range AutoAttack
set range.AutoAttack.playerob player
add beam Bim_Enemyy Rigidbody
set beam.Bim_Enemyy.speed 600
set beam.Bim_Enemyy.destime 2
add body Die_Force Rigidbody
frame 60
touch range enemy
touch range Gold
frame 40");
		// the coin entering the range must not stop the firing
		Assert.Equal (2, Count ("sound player.SFX_GUN[0]"));
		var enemy = Find ("enemy");
		// Only the directions are checked: the player's shot has moved to positive x and the enemy
		// beam far to negative x.
		Assert.True (X (Find ("shot")) > 1);
		Assert.True (X (Find ("beam")) < -10);
		// One hit takes hp from 15 to 5, so a shot deals 10 here.
		Run ("touch shot enemy");
		Assert.Equal (5, enemy.GetComponent<Enemy> ().hp);
		Assert.Equal (5, X (Find ("shot.EF_BLOOD")));
		// After the second hit the enemy is destroyed and one kill is counted. Leaving the range
		// keeps the gun count at two through the next 60 frames.
		Run ("touch shot enemy\nleave range enemy\nframe 60");
		Assert.True (enemy == null);
		Assert.Equal (1, PlayerPrefs.GetInt ("Data_MonsterKill"));
		Assert.Equal (2, Count ("sound player.SFX_GUN[0]"));
		Assert.True (Find ("beam") == null);
		// The Die_Force body must have moved off the origin, into non-negative x and y.
		var body = Find ("body").transform.position;
		Assert.NotEqual (default, body);
		Assert.True (body.x >= 0 && body.y >= 0);
	}

	[Fact]
	public void ShotPassAndObstacle ()
	{
		// No Setup here; bullets are added and touched by hand. s0 has pass 2, s7 has guntype 7
		// with pass 1, and s3 has guntype 3 with no pass set and is touched twice.
		Run (@"add enemy Enemy
tag enemy Enemy
set enemy.Enemy.hp 1000
add rock
tag rock Obstacle
add s0 Bullet
set s0.Bullet.pass 2
add s7 Bullet
set s7.Bullet.guntype 7
set s7.Bullet.pass 1
add s3 Bullet
set s3.Bullet.guntype 3
touch s0 enemy
touch s7 enemy
touch s3 enemy
touch s3 enemy");
		// After these touches s0 and s3 survive and s7 is gone.
		Assert.False (Find ("s0") == null);
		Assert.True (Find ("s7") == null);
		Assert.False (Find ("s3") == null);
		// A second enemy touch ends s0, and an Obstacle ends s3 even though two enemy touches did
		// not.
		Run ("touch s0 enemy\ntouch s3 rock");
		Assert.True (Find ("s0") == null);
		Assert.True (Find ("s3") == null);
	}

	[Fact]
	public void DamageByTag ()
	{
		// The hero level is set before Start, so the scene is built with it.
		DataManager.Instance.gameData.Char_Lv[0] = 30;
		Start ("Enemy Enemy_Bim Enemy_Bim2 Enemy_Bim3", @"add rock Obstacle
tag rock Obstacle
frame
touch player Enemy");
		var model = Get<Renderer> ("player.playerob_forred[0]").material;
		Assert.Equal (170, Game.hp);
		Assert.Equal (Color.red, model.color);
		// Eighty frames after the hit the red flash is over. The first rock touch leaves hp at 170
		// but disables the rock's collider.
		Run ("frame 80\ntouch player rock");
		Assert.Equal (170, Game.hp);
		Assert.False (Get<Obstacle> ("rock").coll.enabled);
		Assert.False (Find ("player.redimg").activeSelf);
		Assert.Equal (Color.white, model.color);
		Run ("frame 20\ntouch player Enemy_Bim");
		Assert.Equal (145, Game.hp);
		Assert.True (Find ("player.redimg").activeSelf);
		Assert.Equal (Color.red, model.color);
		// The 100-frame gaps separate the hits. Enemy_Bim2 costs 40, Enemy_Bim3 costs 60 and the
		// second rock touch costs 30.
		Run ("frame 100\ntouch player Enemy_Bim2");
		Assert.Equal (105, Game.hp);
		Run ("frame 100\ntouch player Enemy_Bim3");
		Assert.Equal (45, Game.hp);
		Run ("frame 100\ntouch player rock");
		Assert.Equal (15, Game.hp);
		// Five shakes, one for each touch that lowered hp; the first rock touch added none.
		Assert.Equal (5, Count ("animator player.camani shake"));
	}

	[Fact]
	public void HeartCappedForHero6 ()
	{
		// Skin 6 is saved before Start so the run uses it.
		PlayerPrefs.SetInt ("skin", 6);
		Start ("Enemy_Bim Heart Heart", @"frame
touch player Enemy_Bim
frame 100
touch player Enemy_Bim
touch player Heart");
		Assert.Equal (42, Game.hp);
		// This Heart raises hp from 42 only to 55.
		Run ("touch player Heart");
		Assert.Equal (55, Game.hp);
	}

	[Fact]
	public void StageWonWithEvent ()
	{
		// Event, mode, stage and skin are saved before Start so the run reads them.
		PlayerPrefs.SetInt ("skin", 8);
		PlayerPrefs.SetInt ("event", 1);
		PlayerPrefs.SetInt ("Mode", 1);
		PlayerPrefs.SetInt ("Stage", 3);
		Start ("Gold Gold Clearbox", @"add ev Event_Game
frame 100
touch player Gold
touch player Gold
touch player Clearbox
frame 2");
		Assert.Equal (9, Game.game_state);
		Assert.True (Find ("ev.Event_Gold").activeSelf);
		Assert.Equal ("Event  +4", Get<UILabel> ("ev.Label_Gold").text);
		Assert.Equal ("Event  +4", Get<UILabel> ("ev.Label_Gold2").text);
		Assert.Equal ("4", Get<UILabel> ("ev.Label_Gold_Clear").text);
		// LoadData rereads storage, so the following asserts check what was saved and not only the
		// in-memory data.
		DataManager.Instance.LoadData ();
		var data = DataManager.Instance.gameData;
		Assert.Equal (8, data.gold);
		Assert.Equal (13, data.maxscore);
		Assert.Equal (3, data.maxclearstage);
		Assert.Equal (13, PlayerPrefs.GetInt ("score"));
		Assert.Equal (13, PlayerPrefs.GetInt ("Data_Rundistance"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Data_Runtime"));
		Assert.Equal (4, PlayerPrefs.GetInt ("Data_Maxgold"));
		// For Stage 3 the expected cleared flag is element 4 of STAGE_CLEAR.
		Assert.True (PlayerPrefsPro.GetBoolArray ("STAGE_CLEAR")[4]);
	}

	[Fact]
	public void StageLost ()
	{
		// The presets show which values a lost run overwrites. Score 500 and Data_Maxgold 9 stay,
		// and Data_Rundistance grows from 7 to 16, adding this run's 9.
		PlayerPrefs.SetInt ("Mode", 1);
		PlayerPrefs.SetInt ("Stage", 3);
		PlayerPrefs.SetInt ("score", 500);
		PlayerPrefs.SetInt ("Data_Rundistance", 7);
		PlayerPrefs.SetInt ("Data_Maxgold", 9);
		Start ("Gold Enemy_Bim3", @"frame 70
touch player Gold
touch player Enemy_Bim3
frame 60");
		Assert.Equal (8, Game.game_state);
		Assert.Equal (9.3, X (Find ("player")), 1);
		var data = DataManager.Instance.gameData;
		Assert.Equal (1, data.gold);
		Assert.Equal (0, data.maxclearstage);
		Assert.Equal (500, PlayerPrefs.GetInt ("score"));
		Assert.Equal (16, PlayerPrefs.GetInt ("Data_Rundistance"));
		Assert.Equal (9, PlayerPrefs.GetInt ("Data_Maxgold"));
		Assert.False (PlayerPrefsPro.GetBoolArray ("STAGE_CLEAR")[4]);
	}

	[Fact]
	public void Counters ()
	{
		// These values are set before the labels are added, so the first frame shows them.
		DataManager.Instance.gameData.gold = 123;
		DataManager.Instance.gameData.maxscore = 45;
		PlayerPrefs.SetInt ("score", 45);
		PlayerPrefs.SetInt ("Data_Rundistance", 6000);
		PlayerPrefs.SetInt ("Data_MonsterKill", 16);
		PlayerPrefs.SetInt ("Data_Runtime", 77);
		PlayerPrefs.SetInt ("Data_Maxgold", 900);
		Run (@"add gold Label_Gold UILabel
add gem Label_Gem UILabel
add best Label_Score UILabel
add ach Achievement_Script
add info Mode_Information
frame");
		Assert.Equal ("123", Get<UILabel> ("gold").text);
		Assert.Equal ("123", Get<UILabel> ("gem").text);
		Assert.Equal ("Score\n45", Get<UILabel> ("best").text);
		Assert.Equal ("(45/500)", Get<UILabel> ("ach.NUM_LABEL[0]").text);
		Assert.Equal ("(6000/10000)", Get<UILabel> ("ach.NUM_LABEL[6]").text);
		// The achievement label shows a current value of 16 above its target of 15 without
		// clamping.
		Assert.Equal ("(16/15)", Get<UILabel> ("ach.NUM_LABEL[10]").text);
		Assert.Equal ("(900/500000)", Get<UILabel> ("ach.NUM_LABEL[19]").text);
		var panels = new[] { "UI_INFORMATION", "UI_ACHI", "UI_BOSS", "UI_NORMAL" };
		var sends = new[] { "toinformation", "toachi", "tobossmode", "toxbtn" };
		// Each send must leave exactly its own panel active and the other three hidden.
		for (int i = 0; i < 4; i++) {
			Run ($"send info {sends[i]}\nframe");
			foreach (var p in panels)
				Assert.Equal (p == panels[i], Find ("info." + p).activeSelf);
		}
		// R1 to R4 show, in order, monster kills, run distance, run time and max gold.
		Assert.Equal ("16 6000 77 900", string.Join (" ", new[] { 1, 2, 3, 4 }.Select (i => Get<UILabel> ("info.R" + i).text)));
	}
}
