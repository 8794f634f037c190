/*
 * Holds shared static data: two UI scale values that default to 1, and the integer codes for NPC
 * move directions and NPC route stages.
 */
using UnityEngine;

public class UIPercent
{
    public static float ftWidth = 1f;
    public static float ftHeight = 1f;
}

/// <summary>
/// AinShop uses nLeft and nRight as an NPC's starting direction.
/// </summary>
public class NpcMoveDir
{
    public const int nLeft      = 0;
    public const int nRight     = 1;
    public const int nUp        = 2;
    public const int nDown      = 3;
    public const int nLeft_Idle = 4;
    public const int nRight_Idle= 5;
    public const int nInvalid   = 99;
}

public class NpcState
{
    public const int nStart = 0;
    public const int nIn_0 = 1;
    public const int nIn_1 = 2;
    public const int nOut_0 = 3;
    public const int nOut_1 = 4;
    public const int nItem = 5;
    public const int nEnd = 6;
}
