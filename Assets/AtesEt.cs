/*
 * Spawns a projectile copy at this object's pose when space is pressed, and keeps the Animator's
 * Firing flag on until zaman counts down from 0.2 to zero in Update.
 */
using UnityEngine;

[System.Serializable]
public class AtesEt : MonoBehaviour
{
		public GameObject atesKlon;
		public GameObject atesKopyalanacak;
		public GameObject karakter;
		public Vector3 karakterPos;

		public float zaman;
		public bool firing;

		public void Start ()
		{
				zaman = 0;
		}

		public void Update ()
		{
				if(firing){
					zaman -= Time.deltaTime;
					if (zaman <= 0) {
							zaman = 0;
							firing = false;
							GetComponent<Animator>().SetBool("Firing",false);
					}

				}
				if (Input.GetKeyDown ("space")) {
					atesOlustur();
				}

		}


		public void atesOlustur ()
		{
			
				firing = true;
				zaman = 0.2f;
			GetComponent<Animator>().SetBool("Firing",true);
				atesKlon = Instantiate (atesKopyalanacak, this.transform.position, this.transform.rotation)as GameObject;
				atesKlon.name = "ates";
				// Looking at a point behind the spawner turns the clone's forward to point
				// backward from the spawner.
				atesKlon.transform.LookAt (this.transform.position - this.transform.forward);
				// Any clone still alive after ten seconds is removed.
				Destroy (atesKlon, 10);
		}


}
