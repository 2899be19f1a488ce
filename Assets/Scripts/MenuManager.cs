/*
 * Exposes a StartGame method that loads the "FatherScene" scene.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	
	public void StartGame () { // starts game
		Application.LoadLevel ("FatherScene");
	}
}
