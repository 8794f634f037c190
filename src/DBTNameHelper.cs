/// <summary>
/// Each constant must match its table name in the configuration database exactly as it is spelled
/// there, since these strings are used to look the tables up. They are const, so the compiler
/// copies their values into every caller, and changing one means rebuilding the code that uses it.
/// </summary>
public class DBTNameHelper
{
    #region 数据表名

    /// <summary>
    /// Unlike the other constants, this names the packaged configuration file that holds the
    /// tables, not a table, so it keeps its file extension.
    /// </summary>
    public const string strDBEtcName = "etc.unity3d";
    /// <summary>
    /// 语言表格名称
    /// </summary>
    public const string strDBTableLanguageTleName = "language";
    /// <summary>
    /// 服饰表名称
    /// </summary>
    public const string strDBTableAttireTleName = "attire";
    /// <summary>
    /// 商业街表名
    /// </summary>
    public const string strDBTableBusinessStreetTleName = "street";
    /// <summary>
    /// 素材表名
    /// </summary>
    public const string strDBTableMaterialTleName = "material";
    /// <summary>
    /// 商铺地板
    /// </summary>
    public const string strDBTableShopFloorName = "floor";
    /// <summary>
    /// 商铺地毯表名
    /// </summary>
    public const string strDBTableShopCarpetName = "carpet";
    /// <summary>
    /// 配方
    /// </summary>
    public const string strDBTableRecipeName = "recipe";
    /// <summary>
    /// 订单表名
    /// </summary>
    public const string strDBTableOrderTleName = "mission_order";
    /// <summary>
    /// 任务表名
    /// </summary>
    public const string strDBTableMissionTleName = "mission";
    /// <summary>
    /// 任务对话表名
    /// </summary>
    public const string strDBTableMissionTalkName = "talk";
    /// <summary>
    /// 猫的评论表名
    /// </summary>
    public const string strDBTableCatSayName = "catquote";
    /// <summary>
    /// 地图任务点表名
    /// </summary>
    public const string strDBTableMapMissionPt= "point";
    /// <summary>
    /// 地图表名
    /// </summary>
    public const string strDBTableMapTleName = "map";
    /// <summary>
    /// 任务评价表名
    /// </summary>
	public const string strDBTableTleEvaName = "missioneva";
    /// <summary>
    /// 成就表名
    /// </summary>
	public const string strDBTableAchieveTleName = "achieve";
    /// <summary>
    /// 比赛主题表
    /// </summary>
    public const string strDBTableCompetitionTheme = "competition";
    /// <summary>
    /// 魔法室的配置表
    /// </summary>
    public const string strDBTableMagicRoomEtcName = "magicroometc";
    /// <summary>
    /// 武士衣服荣耀
    /// </summary>
    public const string strDBTableSuitHornorTleName = "suit";
    /// <summary>
    /// 活动奖励表
    /// </summary>
    public const string strDBTableEnlivePrizesTleName = "enliven_prizes";
    /// <summary>
    /// 活动选项表
    /// </summary>
    public const string strDBTableEnliveOptionsTleName = "enliven_options";
    /// <summary>
    /// 开运小窍门表
    /// </summary>
    public const string strDBTableAdviseTleName = "advise";
    /// <summary>
    /// 前哨站的配置
    /// </summary>
    public const string strDBTableOutpostTleName = "outpust";

    #endregion
}
