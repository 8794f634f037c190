/*
 * Moves a temporary object from m_Info.v0 to v1 and back, and makes the main camera follow it
 * through SetDestPos every frame. SetLookAtInfo hides the world map window and places the object
 * at v0. On arrival at v1, it spawns an effect, broadcasts MissionActive and waits 2 s. Back at
 * v0, it destroys itself, re-shows and resets the world map window, and broadcasts LookAt_End.
 */
using UnityEngine;

public class Camera_LookAt : MonoBehaviour {

    int m_nProgress = 0;

    CameraLookAt m_Info = new CameraLookAt();
    public GameObject m_Success_Prefab = null;
    public GameObject m_Effect_Prefab = null;

    float m_ftPauseDuration = -1;

    /// <summary>
    /// Speed in units per second, so a leg 30 units long takes about 2 seconds.
    /// </summary>
    float m_ftMoveSpeed = 15;
    
    // Use this for initialization
    void Start ()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
        Vector3 vCurrentPos = Vector3.zero;

        if (m_nProgress == 0)
        {
            vCurrentPos = this.transform.position;
            vCurrentPos = Vector3.MoveTowards(vCurrentPos, m_Info.v1, Time.deltaTime * m_ftMoveSpeed);
            this.transform.position = vCurrentPos;

            // An arrival threshold is used because MoveTowards stops exactly on the target but the
            // check uses a distance.
            if (Vector3.Distance(vCurrentPos, m_Info.v1) < 0.01f)
            {
                m_nProgress = 1;
                m_ftPauseDuration = 2;

                // The effect is spawned one unit lower on z than the object's position and is
                // destroyed after 3 seconds.
                vCurrentPos.z -= 1;

                GameObject effect = (GameObject)GameObject.Instantiate(m_Effect_Prefab, vCurrentPos, Quaternion.identity);
                GameObject.Destroy(effect, 3);

                GameObject sceneManager = GameObject.FindWithTag("SceneManager");

	            if (null != sceneManager)
	            {
		            sceneManager.BroadcastMessage("MissionActive", SendMessageOptions.DontRequireReceiver);
	            }
            }
        }
        else if (m_nProgress == 1)
        {

            m_ftPauseDuration -= Time.deltaTime;

            if (m_ftPauseDuration < 0)
            {
                m_nProgress = 2;
            }
        }
        else if (m_nProgress == 2)
        {
            vCurrentPos = this.transform.position;
            vCurrentPos = Vector3.MoveTowards(vCurrentPos, m_Info.v0, Time.deltaTime * m_ftMoveSpeed);
            this.transform.position = vCurrentPos;

            if (Vector3.Distance(vCurrentPos, m_Info.v0) < 0.01f)
            {
                m_nProgress = 3;

                // Destroy takes effect at the end of the frame, so the rest of this Update still
                // runs, including the final SetDestPos.
                GameObject.Destroy(this.gameObject);

                GameObject ui_main = GameObject.FindWithTag("UI");
                
                ui_main.GetComponent<Base>().m_WorldMapWindow.SetActive(true);
                ui_main.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);

		GameObject sceneManager = GameObject.FindWithTag("SceneManager");

		if (null != sceneManager)
		{
			sceneManager.BroadcastMessage("LookAt_End", SendMessageOptions.DontRequireReceiver);
		}
            }
        }

        // The camera clamps this position to its own move area, so the view may stop short of v1.
        Camera.main.SendMessage("SetDestPos", this.transform.position, SendMessageOptions.DontRequireReceiver);
    }

    void SetLookAtInfo(CameraLookAt info)
    {
        m_Info = info;
        m_nProgress = 0;

        // An object tagged UI with a Base component must exist; FindWithTag returns null
        // otherwise, and the next line would fail.
        GameObject ui_main = GameObject.FindWithTag("UI");
        
        ui_main.GetComponent<Base>().m_WorldMapWindow.SetActive(false);

        this.transform.position = m_Info.v0;
    }
}
