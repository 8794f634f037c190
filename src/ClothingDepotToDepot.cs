/*
 * A component whose OnClick handler takes no action when clicked.
 */
using UnityEngine;

public class ClothingDepotToDepot : MonoBehaviour {
	
	void OnClick()
    {
	}
}
