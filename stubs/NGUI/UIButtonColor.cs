// Stand-in for NGUI's UIButtonColor: a disabled button takes no taps.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public bool isEnabled = true;
}
