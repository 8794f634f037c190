/*
 * Opens the beauty-salon screen on a click and hides the character and clothing views. It builds
 * an AvtData with every clothing and accessory slot set to 0, taking only the eye, mouth and
 * tattoo slots from PlayerHelper. It then shows the beauty background and panel and sends each a
 * Reset message, and the background also gets ShowGirl.
 */
using UnityEngine;

public class BeautyWindow_Open : MonoBehaviour 
{
    void OnClick()
    {
        GameObject your_uiRoot = GameObject.FindWithTag("UI");

        your_uiRoot.GetComponent<Base>().m_Girl.SetActive(false);
        your_uiRoot.GetComponent<Base>().m_ChangeClothing.SetActive(false);

        AvtData nd;
        nd = new AvtData();
        nd.nHair_ID = 0;
        nd.nCoat_ID = 0;
        nd.nUpDress_ID = 0;
        nd.nDownDress_ID = 0;
        nd.nOnePieceDress_ID = 0;
        nd.nStocking_ID = 0;
        nd.nShoes_ID = 0;
        nd.nDeck_Head_ID = 0;
        nd.nDeck_Ear_ID = 0;
        nd.nDeck_Neck_ID = 0;
        nd.nDeck_Hand_ID = 0;
        nd.nDeck_Middle_ID= 0;
        nd.nDeck_Leg_ID = 0;
        nd.nDeck_Other_ID= 0;
        nd.nDeck_Bag_ID = 0;
        nd.nEye_ID = Singleton<PlayerHelper>.InStance().mEyes;
        nd.nMouth_ID = Singleton<PlayerHelper>.InStance().mMouth;
        nd.nTattoo_ID = Singleton<PlayerHelper>.InStance().mAdorn;

        your_uiRoot.GetComponent<Base>().m_Beauty_BG.SetActive(true);
        // SendMessage delivers at once, so the background has received Reset with the face-only
        // data before ShowGirl is sent.
        your_uiRoot.GetComponent<Base>().m_Beauty_BG.SendMessage("Reset", nd, SendMessageOptions.DontRequireReceiver);

        your_uiRoot.GetComponent<Base>().m_Beauty_BG.SendMessage("ShowGirl", SendMessageOptions.DontRequireReceiver);

        your_uiRoot.GetComponent<Base>().m_Beauty_UI.SetActive(true);
        your_uiRoot.GetComponent<Base>().m_Beauty_UI.SendMessage("Reset", 0, SendMessageOptions.DontRequireReceiver);
    }
}
