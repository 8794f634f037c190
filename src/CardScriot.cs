/*
 * Turns the camera object off and on once at start, rerunning its enable handlers.
 */
using UnityEngine;

public class CardScriot : MonoBehaviour {

	public GameObject cardCamera; 
	
	void Start () {
		cardCamera.SetActive(false);
		cardCamera.SetActive(true);
	}
	
}
