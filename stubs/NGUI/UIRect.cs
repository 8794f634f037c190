// Stand-in for NGUI's UIRect: holds the alpha set on it.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public float alpha = 1f;
}
