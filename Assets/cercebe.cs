/*
 * Each frame, sets the x scale of the object named cerceve to screen width over 303 and its y
 * scale to screen height over 227.
 */
using UnityEngine;

[System.Serializable]
public class cercebe : MonoBehaviour
{
		public float x, y;

		public void Awake ()
		{
				x = Screen.width;
				y = Screen.height;
		}

		public void Start ()
		{

		}

		public void Update ()
		{
				x = Screen.width;
				y = Screen.height;
				var frame = GameObject.Find ("cerceve");

				var v3 = frame.transform.localScale;
				v3.x = x / 303;
				frame.transform.localScale = v3;

				var d3 = frame.transform.localScale;
				d3.y = y / 227;
				frame.transform.localScale = d3;
		}


}
