/*
 * Shows another player's shop and lets the player act on it. Reset takes an SCLadyShopInfo, lays
 * out the item sprites and fills their icons and the owner's name, and RefreshData writes one
 * changed slot and price into that data before redrawing. Every frame, Update keeps a three-second
 * cooldown overlay in step with the shared timestamp GameData.m_ftLastToRandomShopTime. The other
 * methods open the counter, start a challenge, return to the player's own shop, or fetch a random
 * shop. The challenge and fetch methods do their work in server callbacks, where they switch
 * objects held by Base on and off and send them Reset messages.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class OtherPlayerShop_UI : MonoBehaviour
{
    public GameObject m_Label_Title;
    public GameObject m_Name_Label;
    public GameObject m_PK_Label;
    public GameObject m_RandomShopCD_Obj;

    /// <summary>
    /// The shop currently on screen. Reset replaces it, RefreshData changes it in place, and
    /// Open_Counter and PK_To_OtherPlayer read it.
    /// </summary>
    private SCLadyShopInfo m_Data = new SCLadyShopInfo();

    /// <summary>
    /// Item sprites in slot order: entry i shows m_Data.slots[i]. Reset makes only the first six
    /// visible.
    /// </summary>
    public List<GameObject> m_ItemList = new List<GameObject>();

	// Use this for initialization
	void Start ()
    {
        m_Label_Title.GetComponent<UILabel>().text = "陌生人店铺";
    }
	
	// Update is called once per frame
	void Update ()
    {
        RandomShopCD();
    }

    void RandomShopCD()
    {
        // GameData.m_ftLastToRandomShopTime is static and ToNextOne sets it, so the cooldown
        // counts from the last request made from any instance of this panel.
        float ftOffsetTime = Time.time - GameData.m_ftLastToRandomShopTime;
        if (ftOffsetTime > 3.0f)
        {
            m_RandomShopCD_Obj.SetActive(false);
        }
        else
        {
            // The fill shrinks from full to empty over three seconds. For example, 0.75 s after a
            // request the fill is 1 - 0.75/3 = 0.75.
            m_RandomShopCD_Obj.GetComponent<UISprite>().fillAmount = 1.0f - ftOffsetTime / 3.0f;
            m_RandomShopCD_Obj.SetActive(true);
        }
    }

    void Reset(SCLadyShopInfo data)
    {
        // Shows the number of free challenges left today, read from ChallengeHelper.
        m_PK_Label.GetComponent<UILabel>().text = string.Format("今日剩余挑战次数:{0}", ChallengeHelper.InStance().mChallengeFreeTimes);

        m_Data = data;

        // Layout values below are in unscaled units and are multiplied by this factor before they
        // are applied.
        float ftElementScale = 0.06666667f;

        uint nElementNum = 6;
        Vector3 vec = Vector3.zero;
        float ftXOffset = 2.0f;
        vec = new Vector3(0.0f, -7.1f, 0.0f);
        // Centres six slots spaced two units apart around x = 0. The first x is -(6-1)*0.5*2 = -5,
        // so after scaling the row starts near (-0.333, -0.473) and each later item sits 2*0.0667
        // ≈ 0.133 further right.
        vec.x -= (nElementNum - 1) * 0.5f * ftXOffset;
        vec *= ftElementScale;
        for(int i = 0; i != m_ItemList.Count; ++i)
        {
             // Assigns the world position, so the row lands at these coordinates whatever the
             // parent transform is.
             m_ItemList[i].transform.position = vec;
             vec.x += ftXOffset * ftElementScale;
             // Items past the sixth are still positioned but are hidden.
             if(i < nElementNum)
             {
                m_ItemList[i].SetActive(true);
             }
             else
             {
                 m_ItemList[i].SetActive(false);
             }
        }

        RefreshItem();
    }

    void RefreshData(SCAddOnlineSaleResult refreshInfo)
    {
        // indx picks the slot in both the slots and price arrays, so a single sale result updates
        // exactly one slot.
        m_Data.slots[refreshInfo.indx] = refreshInfo.iid;
        m_Data.price[refreshInfo.indx] = refreshInfo.price;
        RefreshItem();
    }

    void RefreshItem()
    {
        // Finds the GameData object by tag on every refresh and uses it to turn each clothing id
        // into an atlas and a sprite name.
        GameObject obj = GameObject.FindWithTag("GameData");

        for(int i = 0; i != m_ItemList.Count; ++i)
        {
            UIAtlas atlas = null;
            string strSpriteName = string.Empty;
            obj.GetComponent<GameData>().GetClothingAtlas(m_Data.slots[i], out atlas, out strSpriteName);
            m_ItemList[i].GetComponent<UISprite>().atlas = atlas;
            m_ItemList[i].GetComponent<UISprite>().spriteName = strSpriteName;
        }

        m_Name_Label.GetComponent<UILabel>().text = string.Format("{0} 的店铺", m_Data.name);
    }

    void Open_Counter()
    {
        GameObject obj = GameObject.FindWithTag( "UI" );
        // The counter is activated before Reset is sent, because SendMessage does not reach
        // inactive objects.
        obj.GetComponent<Base>().m_OtherPlayerCounter.SetActive( true );
        obj.GetComponent<Base>().m_OtherPlayerCounter.SendMessage( "Reset",m_Data,SendMessageOptions.DontRequireReceiver );
    }

    void PK_To_OtherPlayer()
    {
        // Asks the server for a challenge against the shop owner's uid. The lambda runs when the
        // response arrives.
        ChallengeHelper.InStance().OnAskChallengeToOtherLadies(m_Data.uid, (JsonData resp) =>
            {
                int nRet = (int)resp["result"];
                if(nRet == (int)EPROTO_ERROR_CODE.EPROTO_UGC_NO_ERROR)
                {
                    int nWin = (int)resp["win"];
                    int nStar = (int)resp["star"];
                    string strSAvt = (string)resp["savt"];
                    int nSScore = (int)resp["sscore"];
                    string strAvt = (string)resp["avt"];
                    string strName = (string)resp["name"];
                    int nScore = (int)resp["score"];

                    // On success the shop panel and scene are hidden, and the two avatars and the
                    // PK result panel replace them.
                    Base.GetInit().m_OtherPlayerShop_UI.SetActive(false);
                    Base.GetInit().m_OtherPlayerShop_Scene.SetActive(false);

                    // savt is shown on m_PK_BG_Ain and avt on m_PK_BG_Other. These sides match
                    // sscore and score in PK_UI.
                    AvtData avtdata = GameData.String_To_AvtData(strSAvt);
                    Base.GetInit().m_PK_BG_Ain.SetActive(true);
                    Base.GetInit().m_PK_BG_Ain.SendMessage("Reset", avtdata, SendMessageOptions.DontRequireReceiver);
                    Base.GetInit().m_PK_BG_Ain.SendMessage("ShowGirl", SendMessageOptions.DontRequireReceiver);
                    Base.GetInit().m_PK_BG_Ain.SendMessage("Change_BG", (int)EGM_PERSON.EMG_PERSON_FREE, SendMessageOptions.DontRequireReceiver);

                    AvtData avtdata1 = GameData.String_To_AvtData(strAvt);
                    Base.GetInit().m_PK_BG_Other.SetActive(true);
                    Base.GetInit().m_PK_BG_Other.SendMessage("Reset", avtdata1, SendMessageOptions.DontRequireReceiver);
                    Base.GetInit().m_PK_BG_Other.SendMessage("ShowGirl", SendMessageOptions.DontRequireReceiver);

                    // Repacks the response as an SCRetChallengeResult for PK_UI.Reset, which
                    // starts the timed reveal.
                    SCRetChallengeResult data = new SCRetChallengeResult();
                    data.win = nWin;
                    data.star = nStar;
                    data.savt = strSAvt;
                    data.sscore = nSScore;
                    data.avt = strAvt;
                    data.name = strName;
                    data.score = nScore;

                    Base.GetInit().m_PK_UI.SetActive(true);
                    Base.GetInit().m_PK_UI.SendMessage("Reset", data, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    GameData.ShowNotice(nRet);
                }
                // Runs after both success and failure, so the cover always moves to its next step.
                Base.GetInit().m_Cover_SetAttire.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);
            });
    }

    void Close()
    {
        // Hides this shop and its scene, then re-shows and resets the player's own shop UI and
        // scene.
        GameObject obj = GameObject.FindWithTag("UI");
        obj.GetComponent<Base>().m_OtherPlayerShop_UI.SetActive(false);
        obj.GetComponent<Base>().m_OtherPlayerShop_Scene.SetActive(false);
        obj.GetComponent<Base>().m_AinShop.SetActive(true);
        obj.GetComponent<Base>().m_AinShop.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        obj.GetComponent<Base>().m_AinShop_Scene.SetActive(true);
        obj.GetComponent<Base>().m_AinShop_Scene.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }

    void ToNextOne()
    {
        // The time is stamped before the request goes out, so the cooldown overlay starts even if
        // the request later fails.
        GameData.m_ftLastToRandomShopTime = Time.time;

        CSAskRandomLadyShopInfo aska = new CSAskRandomLadyShopInfo();
        aska.uid = PlayerHelper.InStance().mUID;
        UnityHttpHelper.InStance().Post(aska, 5000, (JsonData resp)=>
        { 
			int nRet = (int)resp["result"];
            string strUID = (string)resp["uid"];
            string strName = (string)resp["name"];
            int nFloor = (int)resp["floor"];
            int nCarpet = (int)resp["carpet"];

            Debug.Log(string.Format("下一家 {0} {1} {2} {3} {4}", nRet, strUID, strName, nFloor, nCarpet));

            // On an error the callback only logs and returns, so the current shop stays on screen.
            if(nRet != (int)EPROTO_ERROR_CODE.EPROTO_UGC_NO_ERROR)
            {
                Debug.Log("去陌生人的店铺失败，中断");
                return;
            }

            SCLadyShopInfo Info = new SCLadyShopInfo();
            Info.result = nRet;
            Info.uid = strUID;
            Info.name = strName;
            Info.floor = nFloor;
            Info.carpet = nCarpet;
            // Copies as many slot and price entries as the response carries into the arrays of the
            // new SCLadyShopInfo.
            for(int i = 0; i < resp["slots"].Count; ++i)
            {
                Info.slots[i] = (int)resp["slots"][i];
            }
            for(int i = 0; i < resp["price"].Count; ++i)
            {
                Info.price[i] = (int)resp["price"][i];
            }

            // The panel is switched off and on, then reset through Base, so the new shop replaces
            // the one shown in place. The scene then gets the same data.
            Base.GetInit().m_OtherPlayerShop_UI.SetActive(false);
            Base.GetInit().m_OtherPlayerShop_UI.SetActive(true);
            Base.GetInit().m_OtherPlayerShop_UI.SendMessage("Reset", Info, SendMessageOptions.DontRequireReceiver);
            Base.GetInit().m_OtherPlayerShop_Scene.SetActive(true);
            Base.GetInit().m_OtherPlayerShop_Scene.SendMessage("Reset", Info, SendMessageOptions.DontRequireReceiver);
		});
    }
}
