/*
 * Empty component; it adds no behaviour beyond being attachable by type.
 */
using UnityEngine;

public class NewbieLock : MonoBehaviour 
{
}
