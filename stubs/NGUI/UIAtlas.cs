// Stand-in for NGUI's UIAtlas (used as a type only).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
