/*
 * Switches background music with a fade-out. BGM_Play and BGM_Resume only pick a track ID and
 * clear m_bPlay. Update then lowers the current track's AudioSource volume by 0.33 per second;
 * once it would go below zero, CreateNewBGM destroys that object and loads bgm-{ID} from
 * Resources.
 */
using UnityEngine;

public class BGM_Ctrl : MonoBehaviour {

    GameObject m_Music_Obj = null;
    int m_nCurrentOne = -1;
    int m_nLastOne = -1;

    /// <summary>
    /// Starts true, so nothing happens until a BGM_Play message arrives.
    /// </summary>
    bool m_bPlay = true;

    // Update is called once per frame
    void Update ()
    {
        if (!m_bPlay)
        {
            if (null != m_Music_Obj)
            {
                float ftVolume = m_Music_Obj.GetComponent<AudioSource>().volume;
                // From full volume 1.0 the fade lasts about 3 seconds. If there is no music
                // object, the swap happens on the next frame.
                ftVolume -= Time.deltaTime * 0.33f;
                if (ftVolume < 0)
                {
                    CreateNewBGM();
                }
                else
                {
                    m_Music_Obj.GetComponent<AudioSource>().volume = ftVolume;
                }
            }
            else
            {
                CreateNewBGM();
            }
        }
    }

    void CreateNewBGM()
    {
        if (null != m_Music_Obj)
        {
            GameObject.Destroy(m_Music_Obj);
            m_Music_Obj = null;
        }


        UnityEngine.Object BGMResource = Resources.Load(string.Format("BGM/prefab/bgm-{0}", m_nCurrentOne));
        if (null != BGMResource)
        {
            // A missing prefab leaves silence, but m_bPlay still becomes true, so the fade loop
            // stops.
            m_Music_Obj = (GameObject)GameObject.Instantiate(BGMResource);
        }

        m_bPlay = true;
    }

    void BGM_Play(int nID)
    {
        // Only one previous track is kept. After BGM_Play(2) and then BGM_Play(5), BGM_Resume
        // switches back to 2.
        m_nLastOne = m_nCurrentOne;

        m_nCurrentOne = nID;

        m_bPlay = false;
    }

    void BGM_Resume()
    {
        if (m_nLastOne < 0)
        {
            return;
        }
        
        // m_nLastOne is not changed here, so resuming again returns to the same track.
        m_nCurrentOne = m_nLastOne;

        m_bPlay = false;
    }
}
