/*
 * Runs one prize slot on the 1v1 prize screen. Start titles the slot from m_nIndex, the prize
 * panel fills it through SetGem and SetAttire by SendMessage, and a click opens the try-on window
 * with the slot's attire on the player's own face parts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;

public class OneVsOne_Prize_Element : MonoBehaviour
{
    public GameObject m_Box_Obj = null;

    public GameObject m_IconObj = null;

    public GameObject m_Label_Gem = null;

    int m_nAttireID = 0;

    public GameObject m_Label_Index = null;

    /// <summary>
    /// Titled cases are 3 to 10; any other value leaves the label empty.
    /// </summary>
    public int m_nIndex = -1;

    // Use this for initialization
    void Start()
    {
        String title = String.Empty;
        switch (m_nIndex)
        {
            case 3:
                title = @"三连胜奖励";
                break;
            case 4:
                title = @"四连胜奖励";
                break;
            case 5:
                title = @"五连胜奖励";
                break;
            case 6:
                title = @"六连胜奖励";
                break;
            case 7:
                title = @"七连胜奖励";
                break;
            case 8:
                title = @"八连胜奖励";
                break;
            case 9:
                title = @"九连胜奖励";
                break;
            case 10:
                title = @"终极奖励";
                break;
            default:
                break;
        }
        m_Label_Index.GetComponent<UILabel>().text = title;

    }

    // Update is called once per frame
    void Update()
    {

    }

    void SetGem(int nNum)
    {
        // Shows the count after a multiplication sign, e.g. 5 becomes "×5".
        m_Label_Gem.GetComponent<UILabel>().text = String.Format("×{0}", nNum);

    }

    void SetAttire(int nID)
    {
        // Kept so that TryOn can use the ID later.
        m_nAttireID = nID;

        GameObject oGameData = GameObject.FindWithTag("GameData");
        UIAtlas atlas = null;
        String sprite = String.Empty;

        // The icon's atlas and sprite name come from the GameData component on the object tagged
        // GameData.
        oGameData.GetComponent<GameData>().GetClothingAtlas(m_nAttireID, out atlas, out sprite);

        m_IconObj.GetComponent<UISprite>().atlas = atlas;
        m_IconObj.GetComponent<UISprite>().spriteName = sprite;

        // m_Box_Obj is shown only when the attire ID is 0, that is when the slot holds no attire.
        if (m_nAttireID == 0)
        {
            m_Box_Obj.SetActive(true);
        }
        else
        {
            m_Box_Obj.SetActive(false);
        }
    }

    void OnClick()
    {
        TryOn();
    }

    void TryOn()
    {   
        // A slot without attire (ID 0) ignores clicks.
        if (m_nAttireID == 0)
        {
            return;
        }

        GameObject oUI = GameObject.FindWithTag("UI");

        List<int> orgCloths = new List<int>();
        orgCloths.Add(m_nAttireID);
        // Builds an avatar from the single prize item, then puts the player's own eyes, mouth and
        // adornment on it.
        AvtData pCloths = GameData.ConvertToAvtDataFromArray(orgCloths);
        pCloths.nEye_ID = PlayerHelper.InStance().mEyes;
        pCloths.nMouth_ID = PlayerHelper.InStance().mMouth;
        pCloths.nTattoo_ID = PlayerHelper.InStance().mAdorn;

        oUI.GetComponent<Base>().m_TryOnWindow.SetActive(true);
        // The try-on window is activated, cleared with HideAll, then given the avatar and the
        // attire ID, in that order.
        oUI.GetComponent<Base>().m_TryOnWindow.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        oUI.GetComponent<Base>().m_TryOnWindow.SendMessage("Reset", pCloths, SendMessageOptions.DontRequireReceiver);
        oUI.GetComponent<Base>().m_TryOnWindow.SendMessage("SetAttireID", m_nAttireID, SendMessageOptions.DontRequireReceiver);
    }

}
