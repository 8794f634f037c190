/*
 * Checks the avatar string format and how items add to the player's stores. An avatar string of 18
 * fields maps by position, while a shorter one places each id by its part; both convert back and
 * score. AddItem sends each item to money, gems, power, materials or attire by its type.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class AvatarItemRuleTests
{
    static ItemDesc Item(EGameItemType type, int id, int count)
    {
        ItemDesc item = new ItemDesc();
        item.type = (int)type;
        // FillParam packs id and count into one param.
        item.FillParam(id, count);
        return item;
    }

    [Fact]
    public void AvtData_ToStringAndBack_ShortFormByPart_Score_DotStrings()
    {
        TestGame.Boot();
        // Eighteen fields, read by position; the round trip below must give the same string back.
        const string avt = "1001,0,2001,3001,0,0,6001,0,0,0,0,0,0,0,0,1,1,0";
        AvtData data = GameData.String_To_AvtData(avt);
        Assert.Equal(1001, data.nHair_ID);
        Assert.Equal(2001, data.nUpDress_ID);
        Assert.Equal(3001, data.nDownDress_ID);
        Assert.Equal(6001, data.nShoes_ID);
        Assert.Equal(1, data.nMouth_ID);
        Assert.Equal(avt, GameData.AvtData_To_String(data));
        // This look, with its four garments, scores 4.
        Assert.Equal(4, GameData.AvtData_To_Score(data));

        // Fewer than 18 fields: ids are placed by their part.
        AvtData shortForm = GameData.String_To_AvtData("7001,8001,1002");
        Assert.Equal(7001, shortForm.nOnePieceDress_ID);
        Assert.Equal(8001, shortForm.nDeck_Head_ID);
        Assert.Equal(1002, shortForm.nHair_ID);
        Assert.Equal(0, shortForm.nEye_ID);

        string dots = Common.SeralizeToDotString(new List<int> { 5, 0, 12 });
        // Every value is followed by a comma, including the last.
        Assert.Equal("5,0,12,", dots);
        int[] back = new int[3];
        Common.UnserializeDotString(dots, ref back);
        Assert.Equal(new[] { 5, 0, 12 }, back);
    }

    [Fact]
    public void PlayerHelper_AddItem_ByItemType()
    {
        TestGame.Boot();
        PlayerHelper player = Singleton<PlayerHelper>.InStance();
        player.AddItem(Item(EGameItemType.EITEM_TYPE_MONEY, 100, 0));
        player.AddItem(Item(EGameItemType.EITEM_TYPE_GEM, 5, 0));
        player.AddItem(Item(EGameItemType.EITEM_TYPE_POWER, 10, 0));
        player.AddItem(Item(EGameItemType.EITEM_TYPE_MATERIAL, 2, 3));
        player.AddItem(Item(EGameItemType.EITEM_TYPE_MATERIAL, 78, 1));
        player.AddItem(Item(EGameItemType.EITEM_TYPE_ATTIRE, 2001, 1));
        player.AddItem(Item(EGameItemType.EITEM_TYPE_ATTIRE, 1002, 2));
        // Each total is checked after the additions, for example 105 gems from the 100 start plus
        // 5.
        Assert.Equal(5100, player.GetMoney());
        Assert.Equal(105, player.GetGem());
        Assert.Equal(60, player.GetPower());
        // Material 2 already had a count of 2, so adding 3 gives 5, while material 78 starts from
        // 1.
        Assert.Equal(5, Singleton<MaterialDepotHelper>.InStance().FindMaterial(2).num);
        Assert.Equal(1, Singleton<MaterialDepotHelper>.InStance().FindMaterial(78).num);
        AttrireDepotHelper depot = Singleton<AttrireDepotHelper>.InStance();
        Assert.Equal(2, depot.FindAttireInstByID(2001).nNum);
        AttireInst fresh = depot.FindAttireInstByID(1002);
        Assert.Equal(2, fresh.nNum);
        // A newly gained garment is marked active and new; 2001, already owned, only grows to 2.
        Assert.Equal(1, fresh.nActiveFlag);
        Assert.Equal(1, fresh.nNewFlag);
        // A count of 2048 is refused with an exception; with the (id << 11) | count packing seen
        // in the outpost test it would spill into the id bits.
        Assert.Throws<Exception>(() => Item(EGameItemType.EITEM_TYPE_MATERIAL, 1, 2048));
    }
}
