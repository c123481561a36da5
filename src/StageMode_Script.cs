/*
 * A stage-select screen that loads the saved clear flags, tints each stage sprite green or gray by
 * them, and shows one page of stages at a time, reopening the last page viewed. Choosing a cleared
 * stage saves the stage, mode 1 and the current page, then loads the game scene.
 */
using UnityEngine;

public class StageMode_Script : MonoBehaviour {
	
	private bool[] STAGE_BOOL;
	public UISprite[] STAGE_SPRITER;

	public AudioClip CLICK;
	public AudioClip CLICK_ERROR;
		
		public GameObject[] UI_STAGE;
		private int nownum;
		public int maxstage;

		void Start () {
				PlayerPrefs.SetInt ("bgm", 0);
				STAGE_BOOL = PlayerPrefsPro.GetBoolArray ("STAGE_CLEAR");
				SET_STAGE ();
				// nownum must be read before Set_Stage_UI, which indexes UI_STAGE with it.
				nownum = PlayerPrefs.GetInt ("STAGE_MODE_SELECT");
				Set_Stage_UI ();
		}

		void tomode () {
		  Application.LoadLevel ("runmode");
		}

		void stage_go (int stagenum) {
				// The range is checked before STAGE_BOOL is indexed.
				if (stagenum < maxstage && STAGE_BOOL [stagenum]) {
						audio.PlayOneShot (CLICK);
						PlayerPrefs.SetInt ("Stage", stagenum);
						PlayerPrefs.SetInt ("Mode", 1);
						// Saving the page lets Start reopen the same page on return.
						PlayerPrefs.SetInt ("STAGE_MODE_SELECT", nownum);
						Application.LoadLevel ("loading_tostagegame");
			
				} else {
						audio.PlayOneShot (CLICK_ERROR);
				}
		}

		void SET_STAGE () {
				// The loop runs over the sprites, so STAGE_BOOL must hold at least as many entries
				// as STAGE_SPRITER.
				for (int i = 0; i < STAGE_SPRITER.Length; i++) {
						if (STAGE_BOOL [i]) {STAGE_SPRITER [i].color = Color.green;} else  {STAGE_SPRITER [i].color = Color.gray;}
				}
		}

		void rightbtn () {
				// Pages run from 0 to UI_STAGE.Length - 1; with 3 pages, nownum stops at 2.
				if (UI_STAGE.Length - 1 > nownum) {
						audio.PlayOneShot (CLICK);
						nownum++;
						Set_Stage_UI ();
				} else {
						audio.PlayOneShot (CLICK_ERROR);		
				}
		}
		void leftbtn () {
		if (0 < nownum) {
						audio.PlayOneShot (CLICK);
						nownum--;
						Set_Stage_UI ();
				} else {
						audio.PlayOneShot (CLICK_ERROR);		
				}
		}


		void Set_Stage_UI () {
				for (int i = 0; i < UI_STAGE.Length; i++) {
						UI_STAGE [i].SetActive (false);
				}
				UI_STAGE [nownum].SetActive (true);
		}
}
