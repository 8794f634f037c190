//! 商铺地板/地毯模板
public class ShopRefitTle
{
    /// <summary>
    /// Filled by ShopHelper.ReadRefitTle; id keys the template dictionaries, and money comes from
    /// column 2.
    /// </summary>
    public int id = 0;
    public string name = string.Empty;
    public int money = 0;
}
