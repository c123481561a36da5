using UnityEngine;

public class AutoAttack : MonoBehaviour {


    public GameObject playerob;
    bool attack;
	// Use this for initialization
	void Start () {

        attack = false;
	}
	
	// Update is called once per frame
	void Update () {

        // Sends Attack to the player every frame while the flag is set.
        if (attack)
        {
            playerob.SendMessage("Attack");
        }
	}

    /// <summary>
    /// Only an enemy's leaving clears the flag.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Enemy")
        {
            attack = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Enemy")
        {
            attack = false;
        }
    }

}
