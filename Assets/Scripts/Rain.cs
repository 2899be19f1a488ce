/*
 * Spawns a raindrop prefab every physics step at a random x near this object, at height 12.
 */
using UnityEngine;

public class Rain : MonoBehaviour {
	
	public GameObject rainPrefab;
	float deltaSum;

	void Start () {
		Time.fixedDeltaTime = 0.016f; // fps of the movie
	}

	void FixedUpdate () {
		GameObject r = Instantiate<GameObject>(rainPrefab);
		r.transform.position = new Vector3(transform.position.x + Random.Range(-20f, 21f), 12f, -5f);
	}
}
