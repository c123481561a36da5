/*
 * Each frame pins the object's height to a fixed y and keeps its x and z, so it never follows
 * vertical movement.
 */
using UnityEngine;

public class Cam_Player : MonoBehaviour
{

    public Transform playerob;
    float cha;
    Vector3 thisvec3;
    
    
    
    void Start () {

        cha = playerob.position.y - transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {

        

       thisvec3 = new Vector3(transform.position.x, 2.672876f, transform.position.z);
       transform.position = thisvec3;
	}
}
