/*
 * Holds the player's lives, light and shield. Each frame it places the isik and kalkan objects on
 * the player, or parks them at x 1000, and shows the Kapı renderer only while kapiGorunur is set.
 * Hits from Monster-tagged objects cost lives and hide the mum icons, and scene 0 reloads with
 * full lives when the lives run out. Pickups named fener and kalkan switch on the light and the
 * shield. Entering a GizliKapı trigger while the door is visible loads "Level" plus nextLevel.
 */
using UnityEngine;

[System.Serializable]

public class karakterParametreler : MonoBehaviour
{
		public int can;
		public int puan;
		public bool isik=false;
		public bool kalkan=false;
		public bool kapiGorunur=true;
		public MeshRenderer render;
		public int nextLevel;
		public GameObject img1;
		public GameObject img2;
		public GameObject img3;

		public karakterParametreler ()
		{
				can = 3;

		}

		public void Start ()
		{
				render = GameObject.Find ("Kapı").GetComponent<MeshRenderer> ();
				img1 = GameObject.Find ("mum1");
				img2 = GameObject.Find ("mum2");
				img3 = GameObject.Find ("mum3");
		}

		public void Update ()
		{
				if (isik) {
						GameObject.Find ("isik").transform.position = this.transform.position;


				} else {
						GameObject.Find ("isik").transform.position = new Vector3 (1000, 0,0);

				}
				if (kalkan) {
						// The shield ends only when box sits at exactly y 100.
						if (GameObject.Find ("box").transform.position.y == 100)
								kalkan = false;

						GameObject.Find ("kalkan").transform.position = this.transform.position;
				} else {
						GameObject.Find ("kalkan").transform.position = new Vector3 (1000, 0,0);
				}

				// A hidden door is revealed when the player comes within 3 units of it with the
				// light on.
				if (Vector3.Distance (this.transform.position, GameObject.Find ("Kapı").transform.position) < 3 && !kapiGorunur && isik)
						kapiGorunur = true;

				if (kapiGorunur == true)
						render.enabled = true;
				else
						render.enabled = false;

		}

		public void OnCollisionEnter (Collision col)
		{
				if (col.gameObject.tag == "Monster") {
					// A hit at can 1 drops it to 0 and then reloads through the check below, so
					// this branch runs only if can is already 0 on entry.
					if (can==0) {
						can = 3;
						this.img1.SetActive(true);
						this.img2.SetActive(true);
						this.img3.SetActive(true);
						Application.LoadLevel(0);
					} else {
						Destroy (col.gameObject);
						can--;
						if (can==2)
						this.img3.SetActive(false);

						if (can==1)
										this.img2.SetActive(false);

						if (can==0)
												this.img1.SetActive(false);
					}

					if (can == 0) {
					can = 3;
						this.img1.SetActive(true);
						this.img2.SetActive(true);
						this.img3.SetActive(true);
					Application.LoadLevel(0);
				}
				}
			

				if (col.gameObject.name == "fener") {
						
						isik = true;
						Destroy (col.gameObject);
				}
			
				if (col.gameObject.name == "kalkan") {

						// Lowering box to y 0 keeps the shield from ending at once. The pickup is
						// lifted to y 100 rather than destroyed.
						var v3 = GameObject.Find ("box").transform.position;
						v3.y = 0;
						GameObject.Find ("box").transform.position = v3;
						kalkan = true;
			
						var vc3 = col.transform.position;
						vc3.y = 100;
						col.transform.position = vc3;
				}


				if (col.gameObject.name == "Kapı") {
						if(kapiGorunur)
						return;
						kapiGorunur = true;
				}
		}

		public void OnTriggerEnter (Collider col)
		{
				if(col.tag == "GizliKapı" && kapiGorunur)
				{
					Application.LoadLevel("Level"+nextLevel);

				}
		}

}
