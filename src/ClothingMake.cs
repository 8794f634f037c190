/*
 * A component whose OnClick handler takes no action when clicked.
 */
using UnityEngine;

public class ClothingMake : MonoBehaviour {

	void OnClick()
    {
    }
}
