/*
 * Shows a server-chosen image and then moves on to NEXTSCENE. Start picks the Android or iOS file
 * id and downloads JSON from it. From that JSON it stores a yyyyMMdd "TODAY" string and randomly
 * takes one of six image/link pairs, then downloads and shows that image. AUTO_NEXT runs alongside
 * and loads NEXTSCENE after 15 seconds, and any failed request loads it at once. intoad opens the
 * chosen link.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

public class opernurl : MonoBehaviour {

		public bool Android_Game;
		
		/// <summary>
		/// Set together with url_game from the same random slot, so the shown image and the opened
		/// link match.
		/// </summary>
		string uuid_img;
		string url_game ;
		string server_url ;

		
		// Use this for initialization
		IEnumerator Start () {
				PlayerPrefs.SetInt("UNITYADS",0);
				PlayerPrefs.SetInt("UNITYADS2",0);
				// Started before any request, so the 15-second exit still happens if a download
				// stalls.
				StartCoroutine("AUTO_NEXT");
		
		 if(Android_Game ==true)
		 {
			server_url =Baas_URL + "/file/"+server_get;
		 }else
		 {
			server_url =Baas_URL + "/file/"+server_get_ios;
		 }
	
		WWW req0 = new WWW (server_url);
		yield return req0;
	
		if(req0.error == null)
		{
			
		SimpleJSON.JSONNode _jsonNode =JSON.Parse(req0.text);
		Debug.Log("TimeStamp :" + (string)_jsonNode ["timestamp"]);
		var timestamp =_jsonNode ["timestamp"].AsDouble;
		System.DateTime startTime = new System.DateTime (1970, 1, 1);
		Debug.Log (startTime.AddMilliseconds (timestamp).Year  );
		
        // The timestamp counts milliseconds from 1970-01-01; month and day take two digits each.
        today = (startTime.AddMilliseconds (timestamp).Year).ToString() + (startTime.AddMilliseconds (timestamp).Month).ToString("00") + (startTime.AddMilliseconds (timestamp).Day).ToString("00");
		PlayerPrefs.SetString("TODAY",today);
		

		// The integer overload excludes the upper bound, so the values 0–5 cover the six numbered
		// pairs in the first entity.
		int rnd_img = Random.Range(0,6);
		switch (rnd_img){
			case 0 :
				  uuid_img = _jsonNode ["entities"][0] ["UUID_IMG_1"];
				  url_game = _jsonNode ["entities"][0] ["URL_1"];
		
			break;
			case 1 :
				  uuid_img = _jsonNode ["entities"][0] ["UUID_IMG_2"];
				  url_game = _jsonNode ["entities"][0] ["URL_2"];
			break;
			case 2 :
				  uuid_img = _jsonNode ["entities"][0] ["UUID_IMG_3"];
				  url_game = _jsonNode ["entities"][0] ["URL_3"];
			break;
			case 3 :
				  uuid_img = _jsonNode ["entities"][0] ["UUID_IMG_4"];
				  url_game = _jsonNode ["entities"][0] ["URL_4"];
			break;
			case 4 :
				  uuid_img = _jsonNode ["entities"][0] ["UUID_IMG_5"];
				  url_game = _jsonNode ["entities"][0] ["URL_5"];
			break;
			case 5 :
				  uuid_img = _jsonNode ["entities"][0] ["UUID_IMG_6"];
				  url_game = _jsonNode ["entities"][0] ["URL_6"];
			break;
		}

		WWW www = new WWW( Baas_URL + "/file/"+uuid_img+"/data");
		yield return www;
		
					
		if(www.error == null){
		 uitexture.mainTexture = www.texture;
		
		} else {
		// The image download failed, so the scene is left without waiting for the timer.
		Application.LoadLevel(NEXTSCENE);
		}
		}else{
		Application.LoadLevel(NEXTSCENE);
		}
		
		}

	 IEnumerator AUTO_NEXT() {
        // suspend execution for 15 seconds
        yield return new WaitForSeconds(15);
		Application.LoadLevel(NEXTSCENE);
		Debug.Log("go next");
    }

	void intoad()
	{
		// Opens the link paired with the image that Start picked.
		Application.OpenURL(url_game);

	}

	void exitbtn()
	{
		
		Application.LoadLevel(NEXTSCENE);

	}
	
	public UITexture uitexture ;
	public string NEXTSCENE;
	public string Baas_URL;
	public string server_get;
	public string server_get_ios;

	public string today;

}
