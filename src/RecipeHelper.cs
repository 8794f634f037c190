/*
 * Loads recipe rows from the local "recipe" table into RecipeTle objects keyed by id and serves
 * lookups by id. Clear empties the collection, and Start must run again to refill it.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// One recipe with up to six ingredient slots, where nStuffID[i] pairs with nStuffNum[i].
/// </summary>
public class RecipeTle {
    private const int nRecipeMaxStuff = 6;

    public int nID;
    public int nLucky;
    public int nModifyLuckyMoney;
    public int nNeedMoney;

    public int[] nStuffID = new int[nRecipeMaxStuff];
    public int[] nStuffNum = new int[nRecipeMaxStuff];

    public int nRewardItem;
};

public class RecipeHelper:Singleton<RecipeHelper>
{
    private Dictionary<int, RecipeTle> mRecipeCollection = new Dictionary<int,RecipeTle>();

    /// <summary>
    /// Returns null for an unknown id.
    /// </summary>
    public RecipeTle FindRecipe(int id)
    {
        if(mRecipeCollection.ContainsKey(id)) {
            return mRecipeCollection[id];
        }
        return null;
    }

    public void Start()
    {
        SqliteHelper h =  Singleton<DBHelper>.InStance().GetTleDBHelper();
        Mono.Data.Sqlite.SqliteDataReader reader = h.ReadTable("recipe");
        while(reader.Read()) {
            RecipeTle r = new RecipeTle();
            // Columns 0 to 4 are id, luck, luck-modify cost, required money and reward item.
            // Columns 5 to 16 are the six id/count pairs in order.
            r.nID = reader.GetInt32(0);
            r.nLucky = reader.GetInt32(1);
            r.nModifyLuckyMoney = reader.GetInt32(2);
            r.nNeedMoney = reader.GetInt32(3);
            r.nRewardItem = reader.GetInt32(4);
            
            r.nStuffID[0] = reader.GetInt32(5);
            r.nStuffNum[0] = reader.GetInt32(6);
            r.nStuffID[1] = reader.GetInt32(7);
            r.nStuffNum[1] = reader.GetInt32(8);
            r.nStuffID[2] = reader.GetInt32(9);
            r.nStuffNum[2] = reader.GetInt32(10);
            r.nStuffID[3] = reader.GetInt32(11);
            r.nStuffNum[3] = reader.GetInt32(12);
            r.nStuffID[4] = reader.GetInt32(13);
            r.nStuffNum[4] = reader.GetInt32(14);
            r.nStuffID[5] = reader.GetInt32(15);
            r.nStuffNum[5] = reader.GetInt32(16);
            
            // Add throws on a repeated id, including when Start runs twice without Clear in
            // between.
            mRecipeCollection.Add(r.nID,r);
        }
        reader.Dispose();
    }
    // for lobby to reset
    public void Clear() {
        mRecipeCollection.Clear();
    }
};
