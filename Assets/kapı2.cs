/*
 * Acts as a pressure plate: a button named ButtonN moves KapıN up while Haydar or an object tagged
 * Obstacle or Monster touches it. The door returns down otherwise. Movement runs in FixedUpdate,
 * so each 0.06 step is per physics tick.
 */
using UnityEngine;

[System.Serializable]

public class kapı2 : MonoBehaviour
{
		public int t;
		public bool kapiAcik;
		public Vector3 v;
		public GameObject kapi;

		public void Start ()
		{
				for (var i = 0; i<10; i++) {
						if (this.gameObject.name == "Button"+i) {
								t = i;
						}
				}
				kapi = GameObject.Find ("Kapı"+t);
				v = kapi.transform.position;
		}

		public void FixedUpdate ()
		{
				if(kapiAcik)
				{
						// Since 4/0.06 is about 66.7, the door stops after 67 steps, about 0.02
						// above the mark.
						if(kapi.transform.position.y<v.y+4)
						{
								var pos = kapi.transform.position;
								pos.y = kapi.transform.position.y+0.06f;
								kapi.transform.position = pos;
						}
				}
				else
				{
						if(kapi.transform.position.y>v.y)
						{
								Vector3 pos = kapi.transform.position;
								pos.y = kapi.transform.position.y-0.06f;
								kapi.transform.position = pos;
						}
				}
		
		}

		public void OnCollisionEnter (Collision col)
		{
				if(col.gameObject.name == "Haydar" || col.gameObject.tag == "Obstacle" || col.gameObject.tag == "Monster")
						kapiAcik = true;
		}
		public void OnCollisionExit (Collision col)
		{
		// With two objects on the button, the first to leave closes the door even though the other
		// still touches it.
		if (col.gameObject.name == "Haydar" || col.gameObject.tag == "Obstacle" || col.gameObject.tag == "Monster")
				kapiAcik = false;
	}
}
