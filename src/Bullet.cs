/*
 * Pushes a projectile along +x with one force at start and destroys it after destime seconds. Each
 * enemy it touches gets a blood effect and a Damaged message carrying Game.damage, and any
 * obstacle removes it.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	// Use this for initialization
    public float speed;

    public GameObject EF_BLOOD;

    public int pass;

    public float destime;

    public int guntype;

    public GameObject EF_OBSTACLE;
	void Start () {

        Destroy(this.gameObject , destime);
        
        
        this.rigidbody.AddForce(speed, 0, 0);
        


	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy" )
        {
            Instantiate(EF_BLOOD, other.transform.position, this.transform.rotation);
            other.gameObject.SendMessage("Damaged",Game.damage);
            // pass counts the hits left. With pass 2 it damages two enemies and is removed on the
            // second, but only guntype 0 and 7 are removed here; other types keep flying until the
            // timer or an obstacle.
            pass-=1;
            if (pass <= 0)
            {
                if (guntype == 0)
                {
                    Destroy(this.gameObject);

                }
                else if (guntype == 7)
                {
                    Instantiate(EF_BLOOD, this.transform.position, this.transform.rotation);
                    Destroy(this.gameObject);
                }
            }
        }

        if (other.tag == "Obstacle")
        {
            // Type 7 also shows the blood effect on obstacles, in place of EF_OBSTACLE.
            if (guntype == 7)
            {
                Instantiate(EF_BLOOD, this.transform.position, this.transform.rotation);
                Destroy(this.gameObject);
            }
            else
            {
                Instantiate(EF_OBSTACLE, this.transform.position, this.transform.rotation);
                Destroy(this.gameObject);
              
            }

        }
    }

  
}
