// Stand-in for NGUI's UITexture (only its UIWidget members are used).
public class UITexture : UIBasicSprite
{
}
