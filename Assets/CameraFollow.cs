/*
 * Slides this object along x toward the object named Haydar once it drifts far enough away.
 * sahneGecisi widens or narrows the Main Camera's orthographic size.
 */
using UnityEngine;

[System.Serializable]
public class CameraFollow : MonoBehaviour
{

		public GameObject karakter;
		public Vector3 karakterPos;
		public bool uzak;

		public Camera kamera;
		public int ZoomStep;
		public void Start ()
		{
				karakter = GameObject.Find ("Haydar");
		}

		public void Update ()
		{
				karakterPos = karakter.transform.position;

				// Nothing resets uzak, so once the gap passes 6 units the camera keeps following
				// from then on.
				if (Mathf.Abs (karakterPos.x - transform.position.x) > 6) {
						uzak = true;

				}
				if (uzak) {
						var v = transform.position;
						// Each frame closes 1/50 of the remaining gap, so a gap of 10 moves 0.2
						// and the approach slows as it nears.
						v.x = transform.position.x + (karakterPos.x - transform.position.x) / 50;
						transform.position = v;
				}
		}
		public void sahneGecisi (int olay)
		{
				kamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();
				if (olay == 0) {
						// The whole loop runs within one call, so the size jumps by 10 at once
						// rather than animating. Any olay other than 0 or 1 changes nothing.
						for (ZoomStep = 0; ZoomStep<100; ZoomStep++) {
								kamera.orthographicSize = kamera.orthographicSize + 0.1f;
					
						}
				}
				if (olay == 1) {
						for (ZoomStep = 0; ZoomStep<100; ZoomStep++) {
								kamera.orthographicSize = kamera.orthographicSize - 0.1f;
						}
				}

		}
}
