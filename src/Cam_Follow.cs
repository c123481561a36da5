using UnityEngine;

public class Cam_Follow : MonoBehaviour {

	// Use this for initialization
    public GameObject TargetPos;
   
    Vector3 Newpos;
	
    void Start () {
        
       


	
	}
	
	// Update is called once per frame
	void Update () {

        

        Newpos = TargetPos.transform.position;
        Newpos.y = gameObject.transform.position.y;
        // Moves 40% of the remaining gap each frame, so the smoothing rate depends on frame rate.
        // Y stays fixed.
        transform.position = Vector3.Lerp(transform.position, Newpos, 0.4f);



	}
}
