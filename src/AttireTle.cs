using UnityEngine;

/// <summary>
/// Garment template. nItemID encodes the part and the slot (part * 1000 + slot), matching
/// AttireTleHelper's lookup.
/// </summary>
public class AttireTle
{
    public enum EAttireLv
    {
        ATTIRE_LEV_S = 1,
        ATTIRE_LEV_A = 2,
        ATTIRE_LEV_B = 3,
        ATTIRE_LEV_C = 4,
        ATTIRE_LEV_D = 5,
        ATTIRE_LEV_E = 6,
        ATTIRE_LEV_F = 7,
    }

    /// <summary>
    /// 服装人气
    /// </summary>
    public enum EAttirePopular
    {
        /// <summary>
        /// 非常易销
        /// </summary>
        ATTIRE_POPULAR_VERY_EASY = 0,
        /// <summary>
        /// 易销
        /// </summary>
        ATTIRE_POPULAR_EASY = 1,
        /// <summary>
        /// 一般
        /// </summary>
        ATTIRE_POPULAR_NORMAL = 2,
        /// <summary>
        /// 难销
        /// </summary>
        ATTIRE_POPULAR_HARD = 3,
        /// <summary>
        /// 极难销售
        /// </summary>
        ATTIRE_POPULAR_VERY_HARD = 4,
    }

    public enum EAvtPart
    {
        HAIRBACK = 0,
        HAIRFRONT,
        CLOTH,
        PANTS,
        OVERCOAT,
        SOCKS,
        SHOOES,
        DRESS,
        HEADDRESS,
        EARRINGS,
        NECKLACE,
        BRACELET,
        WAISTDEC,
        ANKLET,
        SPECIAL,
        BAG,
        AVTMAX,
        // Second naming, one per AvtData slot; a value is the part that slot wears.
        AVTMIN = HAIRBACK,
        AVTHare = HAIRFRONT,
        AVTCoat = OVERCOAT,
        AVTUpDress = CLOTH,
        AVTDownDress = PANTS,
        AVTOnePiece = DRESS,
        AVTStocking = SOCKS,
        AVTShoes = SHOOES,
        AVTDeck_Head = HEADDRESS,
        AVTDeck_Ear = EARRINGS,
        AVTDeck_Neck = NECKLACE,
        AVTDeck_Hand = BRACELET,
        AVTDeck_Middle = WAISTDEC,
        AVTDeck_Leg = ANKLET,
        AVTDeck_Other = SPECIAL,
        AVTDeck_Bag = BAG,
        AVTMARK = HEADDRESS,    // accessories (scored) start here
        EAT_GOWN = HAIRFRONT,   // first part that is worn
        EAT_MAX = AVTMAX,
    }

    public enum EAvtTypeIdRange
    {
        EAT_ID_BASE = 1000,
    }

    /// <summary>
    /// Values of nDBuyMoneyType: 1 gold, 2 gem.
    /// </summary>
    public enum EMoneyType
    {
        Money = 1,
        Bonds = 2,
    }


    public int nItemID; // int 物品ID      唯一
    public string strName = string.Empty; // text 名称

    public int nLv; // int                   品质等级，例如"S,A,B,C,D,E,F." (S:1, A:2, B:3, C:4, D:5, E:6, F:7)

    /// <summary>
    /// AVTMAX is the default value until a part is read from the table.
    /// </summary>
    public int nPart = (int)EAvtPart.AVTMAX;

    public int nPrice; // int     价格，针对给npc出售的价格
    public int nDBuyMoneyType = 1;  // int        在百货店直接购买的类型，取值 1:gold; 2:gem
    public int nDbuyPrice; // int   价格，针对在百货店直接购买
    public int nCanSale; // int (0,1) 是否允许出售，允许为1, 不允许0
    public string strDesc = string.Empty; // text           装备描述

    public int nPopular = 1;    // int            装备人气, 取值 0：非常易销；1：易销；2：一般；3：难销；4：极难销售
    
    public int nRecipeID; // int  合成公式，没有公式时该属性为0.
    
    /// <summary>
    /// 0 means there is no sales milestone. A value above 0 is the number of sales that triggers
    /// the reward.
    /// </summary>
    public int nAchieve; // int   成就, 参考注释 #10，如果没有成就，这个属性为0，否则取除注释#10中的数字. 

    public int nAchieveRwType; // int    奇遇奖励类型, type: 1:gem; 2:money; 3:powerMAX

    public int nAchieveRwNum; // int     奇遇奖励数量

    public string strBundle = string.Empty; // text 模型名称
    public int nOrigin; // int    获得方式, 取值0: NONE，无获得方式，不能购买也不能做任务获得，不要检查即可；1：NPC； 2: B街奇遇; 3:宝子

    public int nMissionAcitve;  // int         装备开启主线剧情任务，即主线第攻略X关之后开启

    public int nCMark; // int         该属性作角标类型显示, none 不显示角标; S: 服饰ss; H: 头饰h(物理避免与首列名称冲突); s: 鞋子S
}
