/*
 * Drops a coin toward a random point below its spawn, freezes it after two seconds so a nearby
 * click or touch collects it, and collects it anyway after eight. Update advances stages through
 * CustomEvent, and ReclaimCoin spawns the pickup effect and removes the coin.
 */
using UnityEngine;

public class CoinMove : MonoBehaviour {

	public int m_nMoneyNum;
	public GameObject m_Effect_Prefab;

	private float m_ftTime;
	private Vector3 m_targetP;
	private Vector3 m_curP;
	public float range = 5f;
	private Vector3 m_vDir = Vector3.zero;

	private bool m_bMoveAble = true;
	private int m_nProgress = -1;
	void Start () {
		m_ftTime = Time.time;
		m_nProgress = -1;
		m_curP = transform.position;
		float x = Random.Range(-range, range);
		// The target is 5 units lower with an x offset in [-range, range], so with range 5 a coin
		// at x=0 aims somewhere from x=-5 to x=5.
		m_targetP = new Vector3(transform.position.x + x, transform.position.y - 5f, transform.position.z);
		m_bMoveAble = true;
	}
	
	// Update is called once per frame
	void Update () {
		float fGap = Time.time - m_ftTime;
		if(fGap > 8f)
		{
			CustomEvent(2);
		}
		else if(fGap > 2f)
		{
            CustomEvent(1);
		}

		if(!m_bMoveAble)
		{
            Vector3 curPos = this.transform.position;            
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (Input.GetKey(KeyCode.Mouse0))
                {
                    Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // Flattening the pointer to the coin's depth makes the 2-unit pickup radius a
                    // screen-plane distance.
                    v3.z = curPos.z;
                    if (Vector3.Distance(v3, curPos) < 2)
                    {
                        ReclaimCoin();
                    }
                }
            }
            else
            {
				for(int i = 0; i < Input.touchCount; i++){
                    Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
                    v3.z = curPos.z;
                    if (Vector3.Distance(v3, curPos) < 2)
                    {
                        ReclaimCoin();
						// Stop at the first matching touch so the coin is not reclaimed twice.
						break;
                    }
                }
            }
            return;
		}

		// Lerping by deltaTime closes that fraction of the remaining gap each frame, so the coin
		// eases in, at 60 fps about 1.7% per frame.
		transform.position = Vector3.Lerp(transform.position, m_targetP,  Time.deltaTime);
		Vector3 v = transform.position;
        v += m_vDir * Time.deltaTime;
		transform.position = v;
	}

    void CustomEvent(int nProgress)
	{
		// Update calls this every frame after 2 s, and the guard makes each stage run once, only
		// forward.
		if(m_nProgress >= nProgress)
			return;
		m_nProgress = nProgress;
		switch(m_nProgress)
		{
			case 0:
			{
				m_vDir.y = Random.Range(11f, 12f);
				break;
			}
			case 1:
			{
				m_bMoveAble = false;
				break;
			}
			case 2:
			{
				ReclaimCoin();
				break;
			}
			default:
			{
				break;
			}
		}
	}

    void ReclaimCoin()
    {
        GameObject objUI = GameObject.FindWithTag("UI");
        Vector3 pos = this.transform.position;
		pos.z--;
		GameObject InstantObj = (GameObject)Instantiate(m_Effect_Prefab);

		InstantObj.transform.position = pos;
        // Needs an object tagged UI that carries Base.
        InstantObj.transform.parent = objUI.GetComponent<Base>().m_AinShop_Scene.transform;

        Destroy(InstantObj, 1);

        Destroy(gameObject);
    }
}
