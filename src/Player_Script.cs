/*
 * Drives the runner character. While Game.game_state is 0, each frame moves the
 * CharacterController forward at a speed that grows with MapManager.mapnum, applies gravity and
 * jump lift through ypos, and fires when attacking is set and the fire timer has filled. The skin
 * index read from PlayerPrefs selects the animator, fire point, bullet, gun sound and tinted
 * model. Trigger contacts add gold or hp, or subtract hp and start a timed invincibility blink.
 * States 8 and 9 keep only vertical movement.
 */
using UnityEngine;
using System.Collections;

public class Player_Script : MonoBehaviour {
    public CharacterController playercontroll;
    /// <summary>
    /// Static so other scripts can read the current run speed. Start resets it to speed_player and
    /// Update caps it at 15.
    /// </summary>
    public static float speed;
    public float upingspeed;
    /// <summary>
    /// Start sets jump to 0 and nothing in this class raises it, so jumpbool clears on the first
    /// state-0 Update after Jump.
    /// </summary>
    float jump;
    /// <summary>
    /// Seconds since the last shot. It is compared against Game.firespeed both to allow a shot and
    /// to fill the attack icon.
    /// </summary>
    float gunspeed;
    bool jumpbool;
    bool doublejump;
    public GameObject[] bullet;
    GameObject firepos;
    public GameObject[] firepos_player;
    public float gravity;
    /// <summary>
    /// Vertical step passed to Move each frame. Jump sets it to jumppower, and gravity*deltaTime
    /// reduces it while airborne. It is not multiplied by deltaTime when applied.
    /// </summary>
    public float ypos;
    public float jumppower;
    public GameObject[] ef_gunfire;
    public GameObject ef_gold;
    public GameObject ef_heart;
    public GameObject ef_hit;
    private Animator playerani;
    public Animator[] playeranimation;
    public AudioClip[] SFX_GUN;
    public AudioClip SFX_COIN;
    public AudioClip SFX_HEART;
    public AudioClip SFX_JUMP;
    public AudioClip SFX_DAMAGED;
    GameObject thisob;
    public ParticleSystem EF_DUST;
    public Animator camani;
    public GameObject redimg;
    public float speed_player;
    /// <summary>
    /// True while the Invincibil coroutine runs, about 1.5 s, and every damage trigger is ignored
    /// while it is set.
    /// </summary>
    bool Invincibility;
    GameObject playerob;
    public GameObject[] playerob_forred;
    Color obcolor;
    int playernum;
    public UISprite Icon_Attack;
    public bool attacking;

	// Use this for initialization
	void Start () {
        attacking = false;
        // The skin index indexes playeranimation, firepos_player, playerob_forred, bullet and
        // SFX_GUN. Each array needs an element at that index, or Start or Attack throws.
        playerani = playeranimation[PlayerPrefs.GetInt("skin")];
        playernum = PlayerPrefs.GetInt("skin");
        firepos = firepos_player[playernum];
        speed = speed_player;
        gunspeed = 0;
        thisob = this.gameObject;
        jump = 0;
        jumpbool = false;
        doublejump = false;
        ypos = 0;
        SetChar();
        // Every 3 seconds this snaps z back to 0 and clears rotation, keeping the controller on
        // the 2D lane.
        InvokeRepeating("SetPosRot", 0, 3);
        Invincibility = false;
        playerob = playerob_forred[playernum];
        // Reading .material gives this renderer its own material instance, so the red tint affects
        // only this model.
        obcolor = playerob.renderer.material.color;
	}
    /// <summary>
    /// Adds the given amount to the shared Game.gold and plays the coin sound and effect. The
    /// trigger pickup in OnTriggerEnter does not go through this method.
    /// </summary>
    void getgold(int getgold) {
        Game.gold += getgold;
        Instantiate(ef_gold, transform.position, transform.rotation);
        audio.PlayOneShot(SFX_COIN);
    }
    void SetChar() {
        switch (PlayerPrefs.GetInt("skin")) { 
            //전사
            case 0:


                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
        }
    }
	// Update is called once per frame
	void Update () {
        // Score is the x coordinate truncated toward zero, so x = 123.9 gives 123.
        Game.score = (int)(thisob.transform.position.x);
        // Gravity accumulates in every state, so states 8 and 9 still drop the player through
        // their vertical-only Move.
        if (!playercontroll.isGrounded)
        {
            ypos -= gravity * Time.deltaTime;
        }

        
        if (playercontroll.isGrounded && Game.game_state == 0)
        {
            EF_DUST.enableEmission = true;
        }
        else {
            EF_DUST.enableEmission = false;
        }
        
        //wingame
        if (Game.game_state == 9) { 
            playercontroll.Move(new Vector3(0, ypos, 0));
        }

        //playerdie
        if (Game.game_state == 8) {
            playercontroll.Move(new Vector3(0, ypos, 0));
        }

        if (Game.game_state == 0)
        {

            if (attacking) {
                Attack();
            }
            gunspeed += Time.deltaTime;
            // Example: speed_player 8, upingspeed 0.5 and mapnum 6 give 8+6*0.5=11. A formula
            // value above 15 is used for one frame, and after that speed is pinned at 15.
            if (speed < 15)
            {
                speed = (speed_player) + (MapManager.mapnum * upingspeed);
            }
            else {
                speed = 15;
            }
            SetAttackUI();
            playercontroll.Move(new Vector3(speed * Time.deltaTime, ypos, 0));
            // jumpbool is what blocks a second Jump until it clears.
            if (jumpbool)
            {
                if (jump > 0)
                {
                    jump -= Time.deltaTime / 2;
                }
                else
                {
                    jumpbool = false;
                }
            }
            if (playercontroll.isGrounded)
            {
                doublejump = false;
            }
        }
	}
    void SetPosRot()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        transform.rotation = Quaternion.identity;
    }
    void SetAttackUI() { 
        // The fill rises from 0 to 1 as gunspeed approaches Game.firespeed. For example, 0.25 s
        // into a 0.5 s fire speed shows the icon half full.
        Icon_Attack.fillAmount = gunspeed / Game.firespeed;
    }
    /// <summary>
    /// Attack_in and Attack_out toggle attacking, so a held button keeps firing from Update at the
    /// Game.firespeed rate.
    /// </summary>
    void Attack_in() {
        attacking = true;
    }
    void Attack_out() {
        attacking = false;
    }
    void Attack()
    {
        if (Game.game_state == 0)
        {
            // gunspeed is reset to 0 rather than reduced, so at most one bullet fires per
            // firespeed interval, even at low frame rates.
            if (gunspeed >= Game.firespeed)
            {
                StartCoroutine("Attack_ani");
                audio.PlayOneShot(SFX_GUN[playernum]);
                Instantiate(bullet[playernum], firepos.transform.position, transform.rotation);
                gunspeed = 0;
            }
        }
    }

    IEnumerator Attack_ani() {
        playerani.SetTrigger("attack");
        yield return new WaitForSeconds(0.01f);
    }

    void Jump()
    {
        if (Game.game_state == 0)
        {
            // A jump starts only from the ground with jumpbool clear. ypos becomes jumppower, and
            // gravity then lowers it on each airborne frame.
            if (playercontroll.isGrounded && jumpbool == false)
            {
                audio.PlayOneShot(SFX_JUMP);
                jumpbool = true;
                ypos = jumppower;
                StartCoroutine("Jumping");
            }
            if (doublejump == false && playercontroll.isGrounded == false)
            {
            }
        }
    }
    IEnumerator Jumping()
    {
        playerani.SetTrigger("jump");
        yield return new WaitForSeconds(0.5f);
    }
    void OnTriggerEnter(Collider other)
    {
        // Skin 8 doubles each gold pickup to 2.
        if (other.tag == "Gold")
        {
            Game.gold += 1;
            if (PlayerPrefs.GetInt("skin") == 8) {
                Game.gold += 1;
            }
            Instantiate(ef_gold, transform.position, transform.rotation);
            Destroy(other.gameObject);
        }
        if (other.tag == "Heart")
        {
            Game.hp += 25;
            // Skin 6 heals 12 more; the heal is capped at max.
            if (PlayerPrefs.GetInt("skin") == 6)
            {
                Game.hp += 12;
            }
            if (Game.hp > Game.hp_max) {
                Game.hp = Game.hp_max;
            }
            
            Instantiate(ef_heart, transform.position, transform.rotation);
            
            Destroy(other.gameObject);
        }
        if (other.tag == "Obstacle")
        {
            // Hit is sent whether or not the player is invincible, so Obstacle disables its mesh
            // and sphere colliders even during the blink.
            other.gameObject.SendMessage("Hit");
            if (!Invincibility)
            {
                audio.PlayOneShot(SFX_DAMAGED);
                Instantiate(ef_hit, transform.position + new Vector3(2, 0, 0), transform.rotation);
                StartCoroutine("REDIMG");
                camani.SetTrigger("shake");
                // Damage per source is 30 for Obstacle and Enemy, 25 for Enemy_Bim, 40 for
                // Enemy_Bim2 and 60 for Enemy_Bim3. hp is not clamped at 0 here.
                Game.hp -= 30;
                // Invincibil sets the flag before its first yield, so any later trigger contact
                // already sees it.
                StartCoroutine("Invincibil");
            }
        }
        if (other.tag == "Enemy")
        {
            if (!Invincibility)
            {
                audio.PlayOneShot(SFX_DAMAGED);
                Instantiate(ef_hit, transform.position + new Vector3(2, 0, 0), transform.rotation);
                camani.SetTrigger("shake");
                StartCoroutine("REDIMG");
                Game.hp -= 30;
                StartCoroutine("Invincibil");
            }
        }
        if (other.tag == "Enemy_Bim")
        {
            if (!Invincibility)
            {
                audio.PlayOneShot(SFX_DAMAGED);
                Instantiate(ef_hit, transform.position + new Vector3(2, 0, 0), transform.rotation);
                camani.SetTrigger("shake");
                StartCoroutine("REDIMG");
                Game.hp -= 25;
                StartCoroutine("Invincibil");
            }
        }
        if (other.tag == "Enemy_Bim2")
        {
            if (!Invincibility)
            {
                audio.PlayOneShot(SFX_DAMAGED);
                Instantiate(ef_hit, transform.position + new Vector3(2, 0, 0), transform.rotation);
                camani.SetTrigger("shake");
                StartCoroutine("REDIMG");
                Game.hp -= 40;
                StartCoroutine("Invincibil");
            }
        }
        if (other.tag == "Enemy_Bim3")
        {
            if (!Invincibility)
            {
                audio.PlayOneShot(SFX_DAMAGED);
                Instantiate(ef_hit, transform.position + new Vector3(2, 0, 0), transform.rotation);
                camani.SetTrigger("shake");
                StartCoroutine("REDIMG");
                Game.hp -= 60;
                StartCoroutine("Invincibil");
            }
        }

        //boss
        if (other.tag == "Clearbox")
        {
            // State 8 stops forward motion and firing here, and only the vertical Move continues.
            Game.game_state = 8;
        }
    }
    /// <summary>
    /// Alternates red and the saved color three times at 0.2 s steps, then waits 0.5 s before
    /// clearing the flag, for a total of 0.2*5+0.5 = 1.5 s.
    /// </summary>
    IEnumerator Invincibil() {
        Invincibility = true;
        for (int i = 0; i < 6; i++) { 
            playerob.renderer.material.color = Color.red;
        }
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < 6; i++)
        {
            playerob.renderer.material.color = obcolor;
        }
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < 6; i++)
        {
            playerob.renderer.material.color = Color.red;
        }
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < 6; i++)
        {
            playerob.renderer.material.color = obcolor;
        }
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < 6; i++)
        {
            playerob.renderer.material.color = Color.red;
        }
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < 6; i++)
        {
            playerob.renderer.material.color = obcolor;
        }
        yield return new WaitForSeconds(0.5f);
        Invincibility = false;
    }
    /// <summary>
    /// Shows redimg for 0.15 s as a damage flash.
    /// </summary>
    IEnumerator REDIMG() {
        redimg.SetActive(true);
        yield return new WaitForSeconds(0.15f);
        redimg.SetActive(false);
    }
}
