/*
 * Plays one of five flash or fade effects as children of this object and hides the UI's white
 * cover once five seconds have passed since the last Reset. Reset(nID) records the start time and
 * spawns the chosen prefab, which destroys itself after a few seconds. Update compares the current
 * time with that start time every frame.
 */
using UnityEngine;

public class WhiteCoverWindow : MonoBehaviour {


    public GameObject m_Camera_Flash;

    public GameObject m_Magic_Flash;

    public GameObject m_FadeIn;

    public GameObject m_FadeOut;

    public GameObject m_FadeInAndOut;



    /// <summary>
    /// Because it starts at 0, Update hides the cover after five seconds of game time even if Reset
    /// has not been called.
    /// </summary>
    private float m_ftStartTime = 0.0f;

	void Update () 
    {
        // Example: Reset at 12.0 s means the cover is hidden from 17.0 s on. Past that point the
        // UI object is looked up and the cover deactivated on every frame.
        if (m_ftStartTime + 5f < Time.time)
        {
            GameObject ui = GameObject.FindWithTag("UI");
            ui.GetComponent<Base>().m_WhiteCover.SetActive(false);
        }
	}

    //0 摄像头闪光 1 魔幻闪光 2 渐入 3 渐出 4渐入渐出

    void Reset(int nID)
    {
        // Each call restarts Update's five-second timer, including calls with an unknown nID,
        // which spawn nothing.
        m_ftStartTime = Time.time;

        switch (nID)
        {

            case 0: //摄像头闪光
                {
                    GameObject objTmp = (GameObject)Instantiate(m_Camera_Flash, transform.position, Quaternion.identity);
                    // Parenting to this object keeps the effect positioned with the cover.
                    // Destroy's delay removes the effect after 3 seconds.
                    objTmp.transform.parent = gameObject.transform;
                    Destroy(objTmp, 3f);
                    break;
                }

            case 1: //魔幻闪光
                {
                    GameObject objTmp = (GameObject)Instantiate(m_Magic_Flash, transform.position, Quaternion.identity);
                    objTmp.transform.parent = gameObject.transform;
                    Destroy(objTmp, 3f);
                    break;
                }

            case 2: //渐入
                {
                    GameObject objTmp = (GameObject)Instantiate(m_FadeIn, transform.position, Quaternion.identity);
                    objTmp.transform.parent = gameObject.transform;
                    Destroy(objTmp, 3f);
                    break;
                }

            case 3: //渐出
                {
                    GameObject objTmp = (GameObject)Instantiate(m_FadeOut, transform.position, Quaternion.identity);
                    objTmp.transform.parent = gameObject.transform;
                    Destroy(objTmp, 3f);
                    break;
                }

            case 4: //渐入渐出
                {
                    GameObject objTmp = (GameObject)Instantiate(m_FadeInAndOut, transform.position, Quaternion.identity);
                    objTmp.transform.parent = gameObject.transform;
                    // The combined fade-in and fade-out is kept 4 seconds instead of 3.
                    Destroy(objTmp, 4f);
                    break;
                }
            default:
                {
                    break;
                }
        }

        
            
        
    }
}
