using UnityEngine;
using System.Collections;

public class TestAD : MonoBehaviour {

	public int persent;
	public string InterstitalADMOB;
	public string InterstitalADMOB_ios;
		// Use this for initialization
		void Start () {
						// ran is 0 to 99, so an ad shows persent times in a hundred.
						int ran = Random.Range (0, 100);
						// Requested every time so it can load even when it will not be shown.
						AdMobAndroid.requestInterstital(InterstitalADMOB);
				
						if (persent > ran) {
								StartCoroutine ("ReceiveAD");
						}
		}

		/// <summary>
		/// Polls once per frame until the interstitial has loaded, then shows it; it waits
		/// indefinitely if loading never finishes.
		/// </summary>
		IEnumerator ReceiveAD () {
				while (!AdMobAndroid.isInterstitalReady()) {
						yield return null;
// 여기서 yield return null을 호출하지 않는다면,while문이 무한으로 돌게 되서 다른 게임로직의 실행을 방해합니다.
				}
		AdMobAndroid.displayInterstital();
		}

}
