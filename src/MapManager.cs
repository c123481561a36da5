using UnityEngine;

/// <summary>
/// Counts the map pieces that the player has passed (mapnum, which raises the run's speed) and
/// places the next piece, one of maps at random, one piece length further along x.
/// </summary>
public class MapManager : MonoBehaviour {

	public static int mapnum;
	public GameObject[] maps;
	public float maplength;
	public Transform playerob;

	void Start () {
		mapnum = 0;
	}

	void Update () {
		if (playerob.position.x >= maplength * (mapnum + 1)) {
			mapnum++;
			Instantiate (maps [Random.Range (0, maps.Length)], new Vector3 (maplength * (mapnum + 1), 0, 0), transform.rotation);
		}
	}
}
