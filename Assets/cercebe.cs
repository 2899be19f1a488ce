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

				var scaleX = x / 303;
				var v3 = frame.transform.localScale;
				v3.x = scaleX;
				frame.transform.localScale = v3;

				var scaleY = y / 227;
				var d3 = frame.transform.localScale;
				d3.y = scaleY;
				frame.transform.localScale = d3;
		}


}
