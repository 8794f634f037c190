// Stand-in for NGUI's UIWidget: holds the color and size set on it.
using UnityEngine;

public class UIWidget : UIRect
{
    public Color color;
    public int width;
    public int height;
}
