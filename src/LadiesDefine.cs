// Sizes and default results of the message classes in MessageDef.cs.

public enum LadyShopDefine
{
    /// <summary>
    /// Counter slots of a shop (SCLadyShopInfo.slots/price).
    /// </summary>
    SHOP_GOODS_NUM = Common.nShopMaxSlotNum,
}

public enum LadiesDefine
{
    /// <summary>
    /// Census counters of SCRetAchieveInitialize.cens, one per ELadiesCensusIndx.
    /// </summary>
    ACHIEVE_NUM = (int)ELadiesCensusIndx.ECENSUSINDX_MAX,
}

public enum LadiesSuitDefine
{
    SUIT_RESULT_FAIL = (int)Notice.ENotice_Failed,
}

public enum LadiesStoreDefine
{
    LADIES_STORE_NET_FAIL = (int)Notice.ENotice_Failed,
}
