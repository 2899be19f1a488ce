using UnityEngine;

public class Pasta : MonoBehaviour {

	float a = 0;

	void Update () {
		// Phase advances 5 rad/s, so one up-down cycle takes about 1.26 s.
		a += Time.deltaTime * 5;
		transform.position += new Vector3(Time.deltaTime * 3f,Mathf.Sin(a)/10f,0); // move right and up/down
		if (transform.position.x > 60f) { // if it goes too far destroy it
			Destroy(gameObject);
		}
	}
}
