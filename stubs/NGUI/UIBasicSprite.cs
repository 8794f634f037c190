// Stand-in for NGUI's UIBasicSprite: holds the fill amount set on it.
public class UIBasicSprite : UIWidget
{
    public float fillAmount = 1f;
}
