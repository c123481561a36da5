/*
 * Fetches the current date and time from a remote JSON file and exposes it as fields. Start keeps
 * the object across scene loads, publishes it through the static instance, and runs GetTime.
 * GetTime reads "timestamp" as milliseconds since 1970-01-01 and fills today and the Now_ fields.
 * TimeActive tells callers whether those fields came from a successful request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;
using SimpleJSON;
using UnityEngine;

public class DateManager : MonoBehaviour
{
    public bool Android_Game;   //Android게임?
    public bool TestMode;       //테스트 모드인가?
    public string Baas_URL;     //베이스에서 받아오기(기본)
    public string server_get;   //베이스 시간값(구글)
    public string server_get_ios;   //베이스 시간값(애플)

    string server_url;

    public string today;        //날짜 문자열로 묶기

    public bool TimeActive;     //서버시간이 활성화 상태(에러 체크)

    public int Now_Year;
    public int Now_Month;
    public int Now_Day;
    public int Now_Hour;
    public int Now_Minute;
    public int Now_Second;

    /// <summary>
    /// Assigned in Start, so it is null until this object's Start has run.
    /// </summary>
    public static DateManager instance;

    private void OnGUI()
    {
        if (TestMode)
        {
            // Each press starts another GetTime; overlapping requests each overwrite the fields as
            // they finish.
            if (GUI.Button(new Rect(0, 0, 100, 100), "ResTime"))
            {
                StartCoroutine("GetTime");
            }
        }
    }

    void Start()//시작할 때 실행 StartCoroutine을 위해 Start에 넣음
    {
        DontDestroyOnLoad(this);
        TimeActive = false;
        instance = this;
        StartCoroutine("GetTime");
    }

    public IEnumerator GetTime()//시간 받아오기
    {
        if (Android_Game)
        {
            // Android_Game only picks which file name is appended to Baas_URL + "/file/".
            server_url = Baas_URL + "/file/" + server_get;
        }
        else
        {
            server_url = Baas_URL + "/file/" + server_get_ios;
        }

        WWW www = new WWW(server_url);
        // Suspends the coroutine until the download completes or fails.
        yield return www;

        if (www.error == null)
        {
            var jsonNode = SimpleJSON.JSON.Parse(www.text);
            Debug.Log("TimeStamp :" + jsonNode["timestamp"]);
            var timestamp = jsonNode["timestamp"].AsDouble;
            // No time zone conversion is applied, so the fields are UTC-based; a timestamp of
            // 86400000 gives 1970-01-02 00:00:00.
            DateTime baseTime = new DateTime(1970, 1, 1);

            Debug.Log(baseTime.AddMilliseconds(timestamp).Year);
            // Month and day take two digits each, so 2024-03-05 becomes "20240305".
            today = (baseTime.AddMilliseconds(timestamp).Year).ToString() + (baseTime.AddMilliseconds(timestamp).Month).ToString("00") + (baseTime.AddMilliseconds(timestamp).Day).ToString("00");//날짜 스트링으로 묶기
            Now_Year = baseTime.AddMilliseconds(timestamp).Year;
            Now_Month= baseTime.AddMilliseconds(timestamp).Month;
            Now_Day = baseTime.AddMilliseconds(timestamp).Day;
            Now_Hour = baseTime.AddMilliseconds(timestamp).Hour;
            Now_Minute = baseTime.AddMilliseconds(timestamp).Minute;
            Now_Second= baseTime.AddMilliseconds(timestamp).Second;
            TimeActive = true;
        }
        else
        {
            // On failure today and the Now_ fields keep their previous values, or defaults if no
            // request has succeeded.
            TimeActive = false;
            Debug.Log("Error : Time Receive Error");
        }

    }

}
