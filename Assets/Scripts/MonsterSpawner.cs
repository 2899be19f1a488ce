using UnityEngine;

public class MonsterSpawner : MonoBehaviour {

	public GameObject monsterPrefab;
	public GameObject monsterSpawnPoint1, monsterSpawnPoint2;

	float deltaSum;
	GameObject monster;
	
	void Start () {
		SpawnMonster();
	}
	
	void Update () {
		// The limit is re-rolled every frame. Subtracting 3 keeps the remainder, so a spawn at 4.5
		// s leaves 1.5 s and the next follows 2.5–5.5 s later.
		if (deltaSum > Random.Range(4f, 7.0f)) { // spawn monster every (4,7) seconds
			deltaSum -= 3;
			SpawnMonster();
		}
		deltaSum += Time.deltaTime;
	}

	/*
	 * spawns monster to a random spawn point
	 */
	private void SpawnMonster () {
		monster = Instantiate<GameObject>(monsterPrefab);
		
		// pick from two locations
		if (Random.Range(0, 2) == 0) {
			monster.transform.position = monsterSpawnPoint2.transform.position;
		} else {
			monster.transform.position = monsterSpawnPoint1.transform.position;
		}
	}
}
