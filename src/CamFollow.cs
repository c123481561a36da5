using UnityEngine;

public class CamFollow : MonoBehaviour {

	// Use this for initialization

    public GameObject playerob;
    public int xpos;
    Vector3 pos;

	void Start () {

        pos = new Vector3(0,0,0);
	}
	
	// Update is called once per frame
	void Update () {
       
	}
    /// <summary>
    /// Only x follows the player, offset by xpos. Y and z stay at 0 from Start.
    /// </summary>
    void FixedUpdate()
    {
        

        pos.x = playerob.transform.position.x + xpos;
        this.transform.position = pos;
    }
}
