/*
 * Plays a timed narration: after about 0.9 seconds it shows four text objects one at a time, then
 * fades a plane from clear to black and loads "Level1". Update advances stage whenever the
 * accumulated frame time deltaSum passes the threshold, resetting deltaSum at each step. Start
 * must run first to cache the material and hide the texts.
 */
using UnityEngine;

public class Intro : MonoBehaviour {
	
	public GameObject text1, text2, text3, text4, fadePlane;

	Material m;
	Color clear = Color.clear;
	Color black = Color.black;

	private int stage;
	private float deltaSum;
	
	// define some things
	void Start () {
		m = fadePlane.GetComponent<Renderer>().material;

		text1.SetActive(false);
		text2.SetActive(false);
		text3.SetActive(false);
		text4.SetActive(false);
	}
	
	// update narration every 2 seconds
	void Update () {
		switch (stage) {
		case 0:
			if (deltaSum > 0.9f) {
				stage = 1;
				deltaSum = 0;
				text1.SetActive(true);
			}
			break;
		case 1:
			if (deltaSum > 2.0f) {
				stage = 2;
				deltaSum = 0;
				text1.SetActive(false);
				text2.SetActive(true);
			}
			break;
		case 2:
			if (deltaSum > 2.0f) {
				stage = 3;
				deltaSum = 0;
				text2.SetActive(false);
				text3.SetActive(true);
			}
			break;
		case 3:
			if (deltaSum > 2.0f) {
				stage = 4;
				deltaSum = 0;
				text3.SetActive(false);
				text4.SetActive(true);
			}
			break;
		case 4:
			if (deltaSum > 2.0f) {
				stage = 5;
				deltaSum = 0;
				text4.SetActive(false);
			}
			break;
		case 5:
			// deltaSum is the Lerp factor here and grows by 1.25×deltaTime per frame (this line
			// plus the bottom of Update), so black is reached after about 0.8 seconds.
			m.color = Color.Lerp(clear, black, deltaSum);
			deltaSum += Time.deltaTime / 4;
			if (m.color == black) {
				Application.LoadLevel("Level1");
			}
			break;
		}
		deltaSum += Time.deltaTime;
	}
}
