/*
 * A component whose OnClick handler takes no action when clicked.
 */
using UnityEngine;

public class MatchEntry_Close : MonoBehaviour {

	void OnClick()
    {

    }
}
