using UnityEngine;

public class RainDrop : MonoBehaviour {
	
	Vector3 v = Vector3.zero;

	void Update () {
		// Speed grows per frame, so after 100 frames a drop falls 0.3 units each frame.
		v += new Vector3(0.0001f, -0.003f, 0); // keep accelerating while falling
		transform.position += v;
		if (transform.position.y < -12f) { // destroy if it is below -12f
			Destroy(gameObject);
		}
	}
}
