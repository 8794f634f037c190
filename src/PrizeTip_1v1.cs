/*
 * Declares an empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;
using LitJson;

public class PrizeTip_1v1 : MonoBehaviour
{

}
