/*
 * Player-side record of one attire item: the count held, flags, the sold count, and the shelf and
 * selection state.
 */
using UnityEngine;

public class AttireInst
{
    public int nID;
    public int nNum;
    public int nNewFlag;
    public int nActiveFlag; // 0: 未激活; 1: 已激活

    public int nHasSaledNum;
    public int nPrize;

    //服装里是否已经上过架 
    public bool isInSaleList = false;
    //点击判定,上架时使用
    public bool isClick = false;
}
