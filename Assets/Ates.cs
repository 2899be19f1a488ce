/*
 * Moves a fired projectile sideways at a fixed speed while it drops faster and faster, and
 * destroys it when it touches anything not tagged Player.
 */
using UnityEngine;

[System.Serializable]
public class Ates : MonoBehaviour
{
		public float vel;

		public void Start ()
		{
				vel = 0;
		}

		public void Update ()
		{
				Vector3 pos = this.transform.position;
				// Only x is advanced, at 10 units per second times right.x, so the y and z parts
				// of the facing are ignored.
				pos.x = this.transform.position.x + this.transform.right.x * Time.deltaTime * 10;
				
				this.transform.position = pos;

				// After one second vel is 0.2, giving a fall of 2 units per second.
				vel += 0.2f * Time.deltaTime;

				var v3 = this.transform.position;
				v3.y = this.transform.position.y - vel * 10 * Time.deltaTime;
				this.transform.position = v3;
		}

		public void OnTriggerStay (Collider col)
		{
				if (col.tag != "Player") {
						Destroy (this.gameObject);
				}
		}
		public void OnCollisionStay (Collision col)
		{
				if (col.gameObject.tag != "Player") {
						Destroy (this.gameObject);
				}
		}


}
