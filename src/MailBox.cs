/*
 * Receives click events on its object and does nothing with them.
 */
using UnityEngine;

public class MailBox : MonoBehaviour
{
    void OnClick()
    {
    }
}
