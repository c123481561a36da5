using UnityEngine;

public class Die_Force : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Integer ranges exclude the upper bound: x 0 to 699, y 0 to 499, z -500 to 499.
        this.rigidbody.AddForce(Random.Range(0, 700), Random.Range(0, 500), Random.Range(-500, 500));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
