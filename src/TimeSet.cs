using UnityEngine;
using System;

public class TimeSet : MonoBehaviour {

	// Use this for initialization
	void Start () {

        ReceiveToday();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void ReceiveToday()
    {
        Debug.Log(System.DateTime.Today.Year);
        Debug.Log(System.DateTime.Today.Month);
        Debug.Log(System.DateTime.Today.Day);
        
        // Year, month and day are joined with no separators; month and day take two digits each.
        string today = System.DateTime.Today.Year.ToString() + System.DateTime.Today.Month.ToString("00") + System.DateTime.Today.Day.ToString("00");
        

        Debug.Log(today);
        
    }

}
