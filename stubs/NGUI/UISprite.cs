// Stand-in for NGUI's UISprite: holds the atlas and sprite name set on it.
public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
}
