/*
 * Holds the signed-in player's profile and currencies, and applies item grants to them.
 * OnAskBindPlatformAccount obtains the uid that most later requests carry, so it has to succeed
 * first. OnAskLadiesInitializeInfo then fills in name, currencies, appearance and the once-only
 * event list from the server. Gold, gem, power and the power cap live in CodeInt wrappers accessed
 * through GetValue/SetValue. AddItem routes a granted ItemDesc either to a depot singleton or onto
 * one of these values.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class PlayerHelper : Singleton<PlayerHelper>
{
    //////////////player service/////////////////
    public string mUID = string.Empty;
    public string mName = string.Empty;
    public CodeInt mGold = new CodeInt();
    public CodeInt mGem = new CodeInt();
    public CodeInt mPower = new CodeInt();
    public CodeInt mPowerMax = new CodeInt();
    public int mPoint;
    public int mVip;
    public int mEyes;
    public int mMouth;
    public int mAdorn;
    public int nMap;
    public uint nMaxActivePoint;
    /// <summary>
    /// Event ids from the init response's oncelist. They are appended on every successful init and
    /// nothing in this class clears them, so a second init adds them again.
    /// </summary>
    public List<int> mLadiesWealFlag = new List<int>();
    public int lockState;
    
    public int GetMoney()
    {
        return mGold.GetValue();
    }
    public int GetGem()
    {
        return mGem.GetValue();
    }
    public int GetPower()
    {
        return mPower.GetValue();
    }
    public int GetPowerMax()
    {
        return mPowerMax.GetValue();
    }
    /// <summary>
    /// The setters write through the singleton instance and replace the stored value. Callers that
    /// want to add an amount read the current value first, as AddItem does.
    /// </summary>
    public void SetMoney(int val)
    {
        Singleton<PlayerHelper>.InStance().mGold.SetValue(val);
    }
    public void SetGem(int val)
    {
        Singleton<PlayerHelper>.InStance().mGem.SetValue(val);
    }
    public void SetPower(int val)
    {
        Singleton<PlayerHelper>.InStance().mPower.SetValue(val);
    }
    public void SetPowerMax(int val)
    {
        Singleton<PlayerHelper>.InStance().mPowerMax.SetValue(val);
    }
    // 绑定平台帐号，首次获取返回uid
    public void OnAskBindPlatformAccount(string platuid,Action<JsonData> cb)
    {
        CSAskBindAccount reqAskBindAccount = new CSAskBindAccount();
        // The request pairs this device's unique identifier with the platform uid. On success the
        // returned uid is kept as text in mUID.
        reqAskBindAccount.suid = SystemInfo.deviceUniqueIdentifier;
        reqAskBindAccount.puid = platuid;

        Singleton<UnityHttpHelper>.InStance().Post(reqAskBindAccount,5000,delegate(JsonData resp) {
            //CSAskBindAccount
            int result = (int)resp["result"];
            if (result == (int)EGameExitType.EGET_OK){
                mUID = resp["uid"].ToString();
            }
            if (cb != null)
            {
                cb(resp);
            }
        });
    }
    public void OnAskLadiesInitializeInfo(Action<JsonData> cb)
    {
        CSAskLadiesInfo reqAskLadiesInfo = new CSAskLadiesInfo();
        reqAskLadiesInfo.uid = mUID;

        Singleton<UnityHttpHelper>.InStance().Post(reqAskLadiesInfo,5000,delegate(JsonData resp){
            //CSAskLadiesInfo
            int result = (int)resp["result"];
            if(result == (int)EGameExitType.EGET_OK) {
                mName = (string)resp["name"];
                // Currency fields are overwritten with the server's totals rather than added to.
                mGold.SetValue((int)resp["gold"]);
                mGem.SetValue((int)resp["gem"]);
                mPower.SetValue((int)resp["power"]);
                mPowerMax.SetValue((int)resp["powermax"]);
                mPoint = (int)resp["pos"];
                mVip = (int)resp["vip"];
                mEyes = (int)resp["eye"];
                mMouth = (int)resp["mouth"];
                mAdorn = (int)resp["adorn"];
                for(int i=0;i<resp["oncelist"].Count;++i) {
                    int event_id = (int)resp["oncelist"][i];
                    mLadiesWealFlag.Add(event_id);
                }
            }
            if (cb != null)
            {
                cb(resp);
            }
        });
    }
    public void AddItem(ItemDesc item)
    {
        // Attire and material pass GetHLex and GetLLex straight to their depot. Gem, money and
        // power add GetHLex to the current total, so gold 100 plus a money item with GetHLex 50
        // gives 150. Any other type is ignored.
        switch((EGameItemType)item.type) {
        case EGameItemType.EITEM_TYPE_ATTIRE:
            Singleton<AttrireDepotHelper>.InStance().AddCloth(item.GetHLex(),item.GetLLex());
            break;
        case EGameItemType.EITEM_TYPE_MATERIAL:
            Singleton<MaterialDepotHelper>.InStance().AddMaterial(item.GetHLex(),item.GetLLex());
            break;
        case EGameItemType.EITEM_TYPE_GEM:
            mGem.SetValue(mGem.GetValue() + item.GetHLex());
            break;
        case EGameItemType.EITEM_TYPE_MONEY:
            mGold.SetValue(mGold.GetValue() + item.GetHLex());
            break;
        case EGameItemType.EITEM_TYPE_POWER:
            mPower.SetValue(mPower.GetValue() + item.GetHLex());
            break;
        }
    }
    /// <summary>
    /// Thin pass-throughs to the depot singletons, taking id and count in that order.
    /// </summary>
    public void AddClothToDepot(int id,int num)
    {
        Singleton<AttrireDepotHelper>.InStance().AddCloth(id,num);
    }
    public void AddMaterialToDepot(int id,int num)
    {
        Singleton<MaterialDepotHelper>.InStance().AddMaterial(id,num);
    }
};
