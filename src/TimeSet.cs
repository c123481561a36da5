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
        
        // Year, month and day are joined with no padding or separators, so single-digit months and
        // days give a shorter string.
        string temp = System.DateTime.Today.Year.ToString() + System.DateTime.Today.Month.ToString() + System.DateTime.Today.Day.ToString();
        

        Debug.Log(temp);
        
    }

}
