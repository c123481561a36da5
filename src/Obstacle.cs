using UnityEngine;

public class Obstacle : MonoBehaviour {
    public MeshCollider coll;
    public SphereCollider coll2;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Called by name through SendMessage when the player touches it; turning off both colliders
    /// stops the same obstacle from hitting twice.
    /// </summary>
    void Hit() {
        coll.enabled = false;
        coll2.enabled = false;
    }
}
