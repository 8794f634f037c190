/*
 * Shows one street background out of m_StreetList and walks a character between two marker
 * positions. Its methods are called by message. Reset hides all streets, puts the character at
 * m_Pos_0 and resets it, then applies the selected street again.
 */
using System.Collections.Generic;
using UnityEngine;

public class Street : MonoBehaviour
{
    public GameObject        m_Pos_0;
    public GameObject        m_Pos_1;

    public GameObject        m_Girl_Obj;

    public List<GameObject>  m_StreetList = new List<GameObject>();

    /// <summary>
    /// Position in m_StreetList, not an ID stored in the entries; the default 1 selects the second
    /// entry.
    /// </summary>
    int m_nStreetID = 1;

    void SelectStreet(int nID)
    {
        m_nStreetID = nID;

        for (int i = 0; i < m_StreetList.Count; ++i)
        {
            // Null slots are skipped, so gaps in the list are allowed. An index past the end
            // leaves every street hidden.
            if (null == m_StreetList[i])
                continue;

            if (m_nStreetID == i)
            {
                m_StreetList[i].SetActive(true);
            }
            else
            {
                m_StreetList[i].SetActive(false);
            }
        }
    }

    void Reset()
    {
        for (int i = 0; i < m_StreetList.Count; ++i)
        {
            if (null == m_StreetList[i])
                continue;

            m_StreetList[i].SetActive(false);
        }

        Vector3 position = m_Pos_0.transform.position;
        m_Girl_Obj.SetActive(true);
        m_Girl_Obj.transform.position = position;
        m_Girl_Obj.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

        SelectStreet(m_nStreetID);
    }

    void GirlGetIn()
    {
        Vector3 position = m_Pos_1.transform.position;
        // The character moves itself to m_Pos_1 when it handles MoveTo; GirlGetOut reactivates it
        // and sends it back to m_Pos_0.
        m_Girl_Obj.SendMessage("MoveTo", position, SendMessageOptions.DontRequireReceiver);
    }

    void GirlGetOut()
    {
        m_Girl_Obj.SetActive(true);
        Vector3 position = m_Pos_0.transform.position;
        m_Girl_Obj.SendMessage("MoveTo", position, SendMessageOptions.DontRequireReceiver);
    }
}
