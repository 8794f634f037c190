/*
 * Holds the current clothing-craft selection: the recipe, the success odds, the number of paid
 * odds steps and the total cost. SetMakeRecipe resets these from the recipe template, and
 * ModifyMakeOdds moves the odds in paid steps. CanMake checks money and materials. OnAskMakeCloth
 * sends the request, applies the outcome and resets the selection.
 */
using UnityEngine;
using System;
using LitJson;

public class AttireMakeHelper : Singleton<AttireMakeHelper>
{
    public int mRecipeID;
    public int mMakeOdds;
    public int mPayCount;
    public int mMakeMoney;

    public AttireMakeHelper() { }

    /// <summary>
    /// Sends the recipe and the paid-step count. On success the gold is set to the server's value,
    /// and a cloth is added only if the make succeeded, while the recipe's materials are deducted
    /// either way. The cloth-make event then fires with the recipe id and 1 or 0 for success.
    /// </summary>
    public void OnAskMakeCloth(Action<LitJson.JsonData> cb)
    {
        CSAskMakeCloth ask = new CSAskMakeCloth();
        ask.uid = Singleton<PlayerHelper>.InStance().mUID;
        ask.recipe = mRecipeID;
        ask.lucky = mPayCount;
        UnityHttpHelper.InStance().Post(ask, 5000, delegate(LitJson.JsonData resp)
        {
            int result = (int)resp["result"];

            if (result == (int)EReqResult.REQRESULT_SUCCEEDED)
            {
                bool flag = (bool)resp["flag"];
                int gold = (int)resp["gold"];

                Singleton<PlayerHelper>.InStance().mGold.SetValue(gold);

                if (flag)
                {
                    int cloth = (int)resp["cloth"];

                    Singleton<PlayerHelper>.InStance().AddClothToDepot(cloth, 1);
                }

                RecipeTle recipe = Singleton<RecipeHelper>.InStance().FindRecipe(mRecipeID);

                if (recipe == null)
                {
                    Debug.LogError("无法查找到指定配方模板数据,id:" + mRecipeID);
                }
                else
                {
                    for (int i = 0; i < recipe.nStuffID.Length; i++)
                    {
                        if (recipe.nStuffID[i] != 0)
                        {
                            Singleton<MaterialDepotHelper>.InStance().AddMaterial(recipe.nStuffID[i], -recipe.nStuffNum[i]);
                        }
                    }
                }

                #region 制服装1件(成就系统)
                // 制服装(成就系统)
                Singleton<GameEventDispatcher>.InStance().OnActiveEvent(EGameActionDefine.EACTION_EVENT_CLOTHEMAKE_COMPLETE, mRecipeID, System.Convert.ToInt32(flag)); // flag == true 成功，否则失败
                #endregion
            }

            if (cb != null)
            {
                cb(resp);
            }

            // Runs after every response, success or not, and resets the paid steps to 0 and the
            // cost and odds to the recipe's base values.
            SetMakeRecipe(mRecipeID);
        });
    }

    /// <summary>
    /// An id of 0 is refused before any state changes. An unknown recipe leaves mRecipeID set but
    /// keeps the old cost, odds and paid steps.
    /// </summary>
    public void SetMakeRecipe(int id)
    {
        if (id == 0)
        {
            Debug.LogError("合成配方ID为0");

            return;
        }

        mRecipeID = id;
        RecipeTle recipe = Singleton<RecipeHelper>.InStance().FindRecipe(mRecipeID);

        if (recipe == null)
        {
            Debug.LogError("无法查找到配方数据,id:"+mRecipeID);

            return;
        }

        mMakeMoney = recipe.nNeedMoney;
        mMakeOdds = recipe.nLucky;
        mPayCount = 0;
    }

    /// <summary>
    /// Adds or removes one paid step worth 5 odds. The new cost is the recipe's base money plus
    /// Common.CalPayoddsMoney of the new step count. The change is refused in either direction when
    /// the player has less money than that cost.
    /// </summary>
    public bool ModifyMakeOdds(bool inc)
    {
        RecipeTle recipe = Singleton<RecipeHelper>.InStance().FindRecipe(mRecipeID);

        if (recipe == null)
        {
            return false;
        }

        int count = mPayCount;

        if (inc)
        {
            if (mMakeOdds >= 100)
            {
                return false;
            }

            count += 1;
        }
        else
        {
            if (mPayCount <= 0)
            {
                return false;
            }

            count -= 1;
        }

        int money = recipe.nNeedMoney + Common.CalPayoddsMoney(count);

        if (Singleton<PlayerHelper>.InStance().GetMoney() < money)
        {
            return false;
        }

        mMakeMoney = money;

        if (inc)
        {
            mPayCount += 1;
            // Odds stay between the recipe's nLucky and 100. With nLucky 92, two increases give 97
            // and then 100 rather than 102, and a third is refused; two decreases then give 95 and
            // then 92 rather than 90.
            mMakeOdds += 5;
            if (mMakeOdds > 100)
            {
                mMakeOdds = 100;
            }
        }
        else
        {
            mPayCount -= 1;
            mMakeOdds -= 5;
            if (mMakeOdds < recipe.nLucky)
            {
                mMakeOdds = recipe.nLucky;
            }
        }

        return true;
    }

    public bool CanMake()
    {
        if (mMakeMoney > Singleton<PlayerHelper>.InStance().GetMoney())
        {
            return false;
        }

        RecipeTle recipe = Singleton<RecipeHelper>.InStance().FindRecipe(mRecipeID);

        if (recipe == null)
        {
            return false;
        }

        LadiesAsset mat = null;

        // Checks the slots in order and stops at the first zero id, so later slots are not
        // checked. A missing material, or a count below the required number, fails the check.
        for (int i = 0; i < recipe.nStuffID.Length; i++)
        {
            if (recipe.nStuffID[i] == 0)
            {
                break;
            }

            mat = Singleton<MaterialDepotHelper>.InStance().FindMaterial(recipe.nStuffID[i]);

            if (mat == null)
            {
                return false;
            }

            if (mat.num < recipe.nStuffNum[i])
            {
                return false;
            }
        }

        return true;
    }

    public void Clear()
    {
        mRecipeID = 0;
        mMakeOdds = 0;
        mPayCount = 0;
        mMakeMoney = 0;
    }
}
