using UnityEngine;

/// <summary>
/// Receives Bullet's Damaged; at 0 hp or below the kill is counted and the enemy removed.
/// </summary>
public class Enemy : MonoBehaviour {

	public float hp;

	void Damaged (float damage) {
		hp -= damage;
		if (hp <= 0) {
			PlayerPrefs.SetInt ("Data_MonsterKill", PlayerPrefs.GetInt ("Data_MonsterKill") + 1);
			Destroy (gameObject);
		}
	}
}
