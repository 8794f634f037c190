/*
 * Runs the panel shown after a lost 1v1 round once the win count has reached three; the caller
 * supplies its message through Reset. Relive opens the relive-cost panel, and Exit gives up the
 * run.
 */
using System;
using UnityEngine;
using LitJson;
using Mono.Data.Sqlite;

public class OneVsOne_Relive : MonoBehaviour
{
    public GameObject m_Label_Title = null;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Reset(String strTemp)
    {
        m_Label_Title.GetComponent<UILabel>().text = strTemp;
    }

    void Relive()
    {
        GameObject oUI = GameObject.FindWithTag("UI");
        oUI.GetComponent<Base>().m_1v1_ReliveCost.SetActive(true);
        oUI.GetComponent<Base>().m_1v1_ReliveCost.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }

    void Exit()
    {   
        GameObject oUI = GameObject.FindWithTag("UI");

        // Closes the relive, play, theme-background, result and both PK-background panels, sending
        // HideAll to each background before deactivating it, then shows the reset entry panel and
        // the delay window.
        oUI.GetComponent<Base>().m_1v1_Relive.SetActive(false);
        oUI.GetComponent<Base>().m_1v1_Play.SetActive(false);
        oUI.GetComponent<Base>().m_Theme_BG.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        oUI.GetComponent<Base>().m_Theme_BG.SetActive(false);
        oUI.GetComponent<Base>().m_1v1_Result.SetActive(false);
        oUI.GetComponent<Base>().m_PK_BG_Ain.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        oUI.GetComponent<Base>().m_PK_BG_Ain.SetActive(false);
        oUI.GetComponent<Base>().m_PK_BG_Other.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        oUI.GetComponent<Base>().m_PK_BG_Other.SetActive(false);
        oUI.GetComponent<Base>().m_1v1_Entry.SetActive(true);
        oUI.GetComponent<Base>().m_1v1_Entry.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        oUI.GetComponent<Base>().m_DelayWindow.SetActive(true);
        oUI.GetComponent<Base>().m_DelayWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

    }
}
