//! 商铺改装选项：nFloorID 与 nCarpetID 只有一个非0
public class ShopRefit
{
    public int nFloorID = 0;
    public int nCarpetID = 0;
    public ShopRefitTle refitInfo = new ShopRefitTle();
}
