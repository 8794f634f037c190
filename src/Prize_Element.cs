/*
 * Shows one prize-center row and claims its prize. SetData, sent by PrizeCenter, turns a
 * LaidesPrize into a source title, a description built from its origin and items, a time label and
 * matching icons. GetPrize sends the stored flag to the server. On success it credits and shows
 * each returned item, removes the matching entry from GameData.m_PrizeCenter, and asks the prize
 * center to RefreshElement, which rebinds every row.
 */
using UnityEngine;
using System;
using LitJson;

public class Prize_Element : MonoBehaviour
{
    public GameObject m_Icon_Gold;
    public GameObject m_Icon_Gem;
    public GameObject m_Icon_Material;
    public GameObject m_Icon_Attire;
    public GameObject m_Label_State;
    public GameObject m_Name_Label;
    public GameObject m_Info_Label;
    public GameObject m_Time_Label;

    /// <summary>
    /// The prize this row shows. GetPrize reads its flag.
    /// </summary>
    private LaidesPrize m_Data = new LaidesPrize();

	// Use this for initialization
	void Start ()
    {
        m_Label_State.GetComponent<UILabel>().text = "点击领取";
    }

    void SetData(LaidesPrize data)
    {
        m_Data = data;

        // All icons are hidden first so that a reused row drops the icons of its previous prize. A
        // prize with items of several types can switch several icons back on.
        m_Icon_Gold.SetActive(false);
        m_Icon_Gem.SetActive(false);
        m_Icon_Material.SetActive(false);
        m_Icon_Attire.SetActive(false);

        string strDesc = string.Empty;
        string strInfo = string.Empty;

        switch((EPrizeOrigin)m_Data.origin)
        {
            case EPrizeOrigin.EPRIZE_ORIGIN_CHALLENGE:
                {
                    strDesc = "玩家PK奖励";
                    // For challenge prizes, desc is comma-separated and its second field is
                    // written into the text as the defeated player's name.
                    string[] strArr = m_Data.desc.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    strInfo += string.Format("击败了 {0},", strArr[1]);
                }
                break;
            case EPrizeOrigin.EPRIZE_ORIGIN_COMPETITION:
                {
                    strDesc = "装扮大赛奖励";
                }
                break;
            case EPrizeOrigin.EPRIZE_ORIGIN_CONTEST:
                {
                    strDesc = "评选赛奖励";
                }
                break;
            case EPrizeOrigin.EPRIZE_ORIGIN_FLASHING:
                {
                    strDesc = "炫宝赛奖励";    
                }
                break;
            case EPrizeOrigin.EPRIZE_ORIGIN_SHOPSALE:
                {
                    strDesc = "寄售收益";
                    string[] strArr = m_Data.desc.Split(new char[]{','}, System.StringSplitOptions.RemoveEmptyEntries);
                    // For shop sales, the first field of desc is the attire id that was sold. For
                    // example, a desc starting with "1203," gives id 1203.
                    int nCid = System.Convert.ToInt32(strArr[0]);
                    AttireTle sObj = AttireTleHelper.InStance().FindAttireTle(nCid);
                    if(null != sObj)
                    {
                        strInfo += string.Format("售出 {0},", sObj.strName);
                    }
                }
                break;
            case EPrizeOrigin.EPRIZE_ORIGIN_SYSTEM:
                {
                    strDesc = "系统奖励";
                }
                break;
            default:
                break;
        }

        // Each item's text is appended in order, with no separator between items.
        for(int i = 0; i < m_Data.item.Count; ++i)
        {
            switch((EGameItemType)m_Data.item[i].type)
            {
                case EGameItemType.EITEM_TYPE_ATTIRE:
                    {
                        // As used here, GetHLex gives the attire id and GetLLex the count. For
                        // gems and money, GetHLex is the amount.
                        AttireTle sObj = AttireTleHelper.InStance().FindAttireTle(m_Data.item[i].GetHLex());
                        if(null == sObj)
                        {
                            // An unknown attire id clears all the text written so far, including
                            // the origin text and earlier items.
                            strInfo = string.Empty;
                        }
                        else
                        {
                            strInfo += string.Format("获得 {0} {1} 件", sObj.strName, m_Data.item[i].GetLLex());    
                        }
                        GameObject obj = GameObject.FindWithTag("GameData");
                        UIAtlas atlas = null;
                        string strSpriteName = string.Empty;
                        // There is only one attire icon, so when a prize has several attire items
                        // the sprite of the last one stays.
                        obj.GetComponent<GameData>().GetClothingAtlas(m_Data.item[i].GetHLex(), out atlas, out strSpriteName);
                        m_Icon_Attire.SetActive(true);
                        m_Icon_Attire.GetComponent<UISprite>().atlas = atlas;
                        m_Icon_Attire.GetComponent<UISprite>().spriteName = strSpriteName;
                    }
                    break;
                case EGameItemType.EITEM_TYPE_GEM:
                    {
                        strInfo += string.Format("获得 {0} 宝石", m_Data.item[i].GetHLex());
                        m_Icon_Gem.SetActive(true);
                    }
                    break;
                case EGameItemType.EITEM_TYPE_MATERIAL:
                    {
                        MaterialTle sObj = MaterialTleHelper.InStance().FindMaterialTle(m_Data.item[i].GetHLex());
                        if(null != sObj)
                        {
                            strInfo += string.Format("获得 {0} {1} 个", sObj.strName, m_Data.item[i].GetLLex());
                        }
                        m_Icon_Material.SetActive(true);
                        m_Icon_Material.GetComponent<UISprite>().atlas = GameData.GetInit().GetMaterialAtlas();
                        // Material sprites are named material-<id>, for example material-7 for id
                        // 7.
                        m_Icon_Material.GetComponent<UISprite>().spriteName = string.Format("material-{0}", m_Data.item[i].GetHLex());
                    }
                    break;
                case EGameItemType.EITEM_TYPE_MONEY:
                    {
                        strInfo += string.Format("获得 {0} 金币", m_Data.item[i].GetHLex());
                        m_Icon_Gold.SetActive(true);
                    }
                    break;
                default:
                    break;
            }
        }

        m_Name_Label.GetComponent<UILabel>().text = strDesc;
        m_Info_Label.GetComponent<UILabel>().text = strInfo;
        m_Time_Label.GetComponent<UILabel>().text = m_Data.time;
    }

    void SelectOne()
    {
    }

    void GetPrize()
    {
        CSAskGetPrize aska = new CSAskGetPrize();
        aska.uid = PlayerHelper.InStance().mUID;
        // The flag identifies this prize both to the server and in the local list.
        aska.flag = m_Data.flag;
        UnityHttpHelper.InStance().Post(aska, 5000, (JsonData resp)=>
        {
			int nRet = (int)resp["result"];
            if(nRet == (int)EPROTO_ERROR_CODE.EPROTO_UGC_NO_ERROR)
            {
                int nFlag = (int)resp["flag"];
                for(int i = 0; i < resp["items"].Count; ++i)
                {
                    ItemDesc item = new ItemDesc();
                    item.type = (int)resp["items"][i]["type"];
                    item.param = (int)resp["items"][i]["param"];
                    // Each returned item is added to the player's inventory and shown in a popup.
                    PlayerHelper.InStance().AddItem(item);
                    GameData.ShowItemGet(item);
                }

                int nIndx = -1;
                // Scans the whole list, so if several entries share the flag only the last match
                // is removed. Nothing is removed when no entry matches.
                for(int i = 0; i != GameData.m_PrizeCenter.Count; ++i)
                {
                    if(nFlag == GameData.m_PrizeCenter[i].flag)
                    {
                        nIndx = i;  
                    }
                }
                if(nIndx >= 0)
                {
                    GameData.m_PrizeCenter.RemoveAt(nIndx);
                }

                // The refresh rebinds every row, including this one, from the updated list.
                Base.GetInit().m_PrizeCenter.SendMessage("RefreshElement", SendMessageOptions.DontRequireReceiver);
            }
            else if(nRet == (int)EPROTO_ERROR_CODE.EPROTO_UGC_PRIZE_NOT_FOUND)
            {
                // When the server cannot find the prize, a confirm window shows a message saying
                // so.
                Base.GetInit().m_ConfirmWindow.SetActive(true);
                Base.GetInit().m_ConfirmWindow.SendMessage("Reset", "无法查找到指定奖项", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameData.ShowNotice(nRet);
            }
		});
    }
}
