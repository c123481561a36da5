/*
 * Moves the object right at the player's speed while Game.game_state is 0. Twice a second, once it
 * is 8 or more units ahead of the player, it is set back to 7.15 units ahead.
 */
using UnityEngine;

public class Cam_Move_Script : MonoBehaviour {

	// Use this for initialization
    public GameObject playerob;



	void Start () {
        InvokeRepeating("SetPosRot", 0, 0.5f);
	}
    void SetPosRot()
    {
        if ((gameObject.transform.position.x - playerob.transform.position.x) >= 8)
        {
            gameObject.transform.position = new Vector3(playerob.transform.position.x +7.15f, transform.position.y, transform.position.z);
            
        }
    }
	
	// Update is called once per frame
	void Update () {
      

        if (Game.game_state == 0)
        {
            
            this.transform.Translate(new Vector3(Player_Script.speed * Time.deltaTime, 0, 0));

        }

	}
    
}
