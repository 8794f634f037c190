/*
 * Pins the game's score and price formulas at their boundary values, plus how the outpost prize
 * list is parsed from a table row. Each formula test maps a row of inputs to the expected outputs
 * in one assertion.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Lv = EMissionEvaLV;
using Lotto = EMissionLottoLev;

public class RulesFormulasTests
{
    [Fact]
    public void Rules_PayOddsMoney_FreeThenDoublingFrom280()
    {
        // The first payout is free, then 280 doubles per step: 5 gives 280 × 2⁴ = 4480.
        Assert.Equal(new[] { 0, 280, 560, 4480 }, new[] { 0, 1, 2, 5 }.Select(Common.CalPayoddsMoney));
    }

    [Fact]
    public void Rules_MissionGradeByScore_Boundaries()
    {
        // Grade boundaries: F below 4700, C from 4700, B from 10900, A from 15600, S from 20300.
        Assert.Equal(new[] { Lv.EMISSIONEVA_LV_F, Lv.EMISSIONEVA_LV_F, Lv.EMISSIONEVA_LV_C, Lv.EMISSIONEVA_LV_C, Lv.EMISSIONEVA_LV_B,
                Lv.EMISSIONEVA_LV_B, Lv.EMISSIONEVA_LV_A, Lv.EMISSIONEVA_LV_A, Lv.EMISSIONEVA_LV_S },
            new[] { 0, 4699, 4700, 10899, 10900, 15599, 15600, 20299, 20300 }.Select(Common.MissionEvaLvByScore));
    }

    [Fact]
    public void Rules_MissionLottoLevelByScore_Boundaries()
    {
        // Below 20300 the level is AUTOMAX; 20300 to 30000 is one, up to 40000 two, above that
        // three.
        Assert.Equal(new[] { Lotto.EMISSION_LOTTOLEV_AUTOMAX, Lotto.EMISSION_LOTTOLEV_ONE, Lotto.EMISSION_LOTTOLEV_ONE,
                Lotto.EMISSION_LOTTOLEV_TWO, Lotto.EMISSION_LOTTOLEV_TWO, Lotto.EMISSION_LOTTOLEV_THR },
            new[] { 20299, 20300, 30000, 30001, 40000, 40001 }.Select(Common.CalcMissionLottoLev));
    }

    [Fact]
    public void Rules_HeartReviveGems_TenUpToThreeWinsThenRising()
    {
        // Up to 3 wins the revive costs 10 gems; it rises to 20 at 4, 40 at 5 and 290 at 10.
        Assert.Equal(new[] { 10, 10, 20, 40, 290 }, new[] { 2, 3, 4, 5, 10 }.Select(Common.CalcHeartAgainGems));
    }

    [Fact]
    public void Rules_OutpostPrizeList_UnknownTypeTakesOnlyItsTypeNumber()
    {
        TestGame.Boot();
        MissionScreens.Insert("outpust", 9, 2, "8,2001,1,3,1,500,2,5");
        Singleton<OutpostHelper>.InStance().Start();
        List<ItemDesc> prizes = Singleton<OutpostHelper>.InStance().FindOutpostCtx(9).ctx;
        // Parsing 8,2001,1,3,1,500,2,5: type 8 takes id 2001 and count 1, the unknown type 3 takes
        // only itself and is dropped, and types 1 and 2 each take one value.
        Assert.Equal(new[] { 8, 1, 2 }, prizes.ConvertAll(p => p.type));
        // Types 1 and 2 put their value in the id bits with a count of 0.
        Assert.Equal(new[] { (2001 << 11) | 1, 500 << 11, 5 << 11 }, prizes.ConvertAll(p => p.param));
    }
}
