/*
 * A component whose OnClick handler takes no action when clicked.
 */
using UnityEngine;

public class CloseMaterialEncourage : MonoBehaviour
{

    void OnClick()
    {
    }
}
