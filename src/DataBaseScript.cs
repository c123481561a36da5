/*
 * Holds the stat table for sixteen playable characters and exposes it through a static instance
 * that persists across scenes. Start marks the object to survive scene loads and publishes it in
 * instance, so instance is null until some copy has run Start. DataGet turns a character index and
 * level into damage, a fire-speed value and hit points, with damage and hp growing linearly per
 * level.
 */
using UnityEngine;
using JsonFx.Json;

public class DataBaseScript : MonoBehaviour {

    /// <summary>
    /// Assigned in Start by whichever object last ran it.
    /// </summary>
    public static DataBaseScript instance;

	// Use this for initialization
	void Start () {
	
        // Keeps this object alive across Application.LoadLevel scene changes.
        DontDestroyOnLoad(this);
        instance = this;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Returns a new three-element array: [0] damage, [1] fire speed, [2] hit points. For example,
    /// charnum 3 at charlv 4 gives damage 20+4*2=28, fire speed 0.7 and hp 50+4*5=70. An index
    /// outside 0 to 15 matches no case and yields all zeros.
    /// </summary>
    public float[] DataGet(int charnum, int charlv) {
        float damage = 0;
        float firespeed = 0;
        float hp = 0;
        // Fire speed is fixed per character, and only damage and hp scale with charlv.
        switch (charnum) { 
            //전사
            case 0:
                damage = 10 + charlv * 1;
                firespeed = 0.5f;
                hp = 50 + charlv * 5;
                break;
            //마법사
            case 1:
                damage = 12 + charlv * 1;
                firespeed = 0.4f;
                hp = 50 + charlv * 5;
                break;
            //아처
            case 2:
                damage = 7 + charlv * 1;
                firespeed = 0.25f;
                hp = 50 + charlv * 5;
                break;
            //바바리안
            case 3:
                damage = 20 + charlv * 2;
                firespeed = 0.7f;
                hp = 50 + charlv * 5;
                break;
            //미니언
            case 4:
                damage = 25 + charlv * 2;
                firespeed = 0.75f;
                hp = 70 + charlv * 7;
                break;
            //골렘
            case 5:
                damage = 30 + charlv * 3;
                firespeed = 0.35f;
                hp = 40 + charlv * 4;
                break;
            //나이트
            case 6:
                damage = 13 + charlv * 1;
                firespeed = 0.4f;
                hp = 55 + charlv * 5;
                break;
            //스켈레톤솔져
            case 7:
                damage = 13 + charlv * 1;
                firespeed = 0.5f;
                hp = 45 + charlv * 5;
                break;
            //한조
            case 8:
                damage = 14 + charlv * 1;
                firespeed = 0.35f;
                hp = 60 + charlv * 6;
                break;
            //급식이
            case 9:
                damage = 8 + charlv * 1;
                firespeed = 0.45f;
                hp = 30 + charlv * 4;
                break;
            //모리아
            case 10:
                damage = 30 + charlv * 3;
                firespeed = 0.55f;
                hp = 35 + charlv * 4;
                break;
            //릴리직
            case 11:
                damage = 10 + charlv * 1;
                firespeed = 0.32f;
                hp = 30 + charlv * 4;
                break;
            //도미닉
            case 12:
                damage = 20 + charlv * 2;
                firespeed = 0.48f;
                hp = 30 + charlv * 4;
                break;
            //지식이
            case 13:
                damage = 20 + charlv * 2;
                firespeed = 0.5f;
                hp = 60 + charlv * 6;
                break;
            //승리
            case 14:
                damage = 27 + charlv * 2;
                firespeed = 0.45f;
                hp = 40 + charlv * 4;
                break;
            //미스티
            case 15:
                damage = 10 + charlv * 1;
                firespeed = 0.35f;
                hp = 30 + charlv * 3;
                break;
        }
        float[] Value = new float[3];
        Value[0] = damage;
        Value[1] = firespeed;
        Value[2] = hp;
        return Value;
    }

}
