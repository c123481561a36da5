using UnityEngine;

public class Bim_Enemyy : MonoBehaviour {

	// Use this for initialization
    public float speed;

    public float destime;
	void Start () {

        Destroy(this.gameObject, destime);
        // Pushed once along -x and destroyed after destime seconds.
        this.rigidbody.AddForce(-speed, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
