/*
 * Drives an NPC along waypoints from NpcInitInfo and decides whether it visits the shop.
 * UpdateState moves from state 0 to 1, walking to vIn_0. On arrival it either goes 2 (vIn_1) → 5
 * (item spot) → 3 (vOut_0) → 4 (vOut_1) → 6, or goes straight to 6, where it walks to vEnd and
 * destroys itself. SetMoveDir swaps the left and right sprites, GetItemPos asks the shop scene for
 * an item position, and OnPress lets a tap force entry.
 */
using UnityEngine;

public class NpcCtrl : MonoBehaviour 
{
	public GameObject	m_Left;
	public GameObject	m_Right;
	public GameObject	m_Sign_OK;
	public GameObject	m_Sign_Fail;
	
	NpcInitInfo	m_InitInfo = new NpcInitInfo();
	
	int m_nState;
	bool m_bGetIn_Force;
	int m_nGetInRate;
	Vector3 m_vItemPos = Vector3.zero;
	
	public float m_ftMoveSpeed = 2f;
	/// <summary>
	/// 99 matches no case, so the first SetMoveDir call always applies.
	/// </summary>
	int m_nCurDir = 99;
	
	float m_ftPauseDuration = -1f;			//暂停持续时间
	
	// Update is called once per frame
	void Update () 
	{
		UpdateState();
	}

	void UpdateState()
	{		
		Vector3 v0 = Vector3.zero;
		Vector3 v1 = Vector3.zero;
		
		// A positive duration freezes movement, because the state switch is skipped until the
		// duration runs out. On the frame it ends, the facing is set from vOut_0's x relative to
		// the NPC.
		if(m_ftPauseDuration > 0f)
		{
			m_ftPauseDuration -= Time.deltaTime;
			if(m_ftPauseDuration < 0f)
			{
				m_ftPauseDuration = -1f;
				
				v0 = transform.position;
				v1 = m_InitInfo.vOut_0;
			}
			
			if(v1.x < v0.x)
			{
				SetMoveDir(0);
			}
			else
			{
				SetMoveDir(1);
			}
		}
		else
		{
			switch(m_nState)
			{
			case 0:
				{
					m_nState = 1;
					SetMoveDir(m_InitInfo.nInitDir);
				}
				break;
			case 1:
				{				
					v0 = transform.position;
					v1 = m_InitInfo.vIn_0;
					v0 = Vector3.MoveTowards(v0, v1, Time.deltaTime * m_ftMoveSpeed);
					transform.position = v0;
					if(Vector3.Distance(v0, v1) < 0.1f)
					{
						// A forced entry still falls through to state 6 when the shop returns no
						// item position.
						if(m_bGetIn_Force)
						{
							if(GetItemPos())
							{
								m_nState = 2;
								SetMoveDir(m_InitInfo.nInitDir);
							}
							else
							{
								m_nState = 6;
								SetMoveDir(m_InitInfo.nInitDir);
							}
						}
						else
						{
							// Unforced NPCs enter with a 1-in-2 chance, because the int range
							// excludes 2.
							int n0 = Random.Range(0, 2);
							if(0 == n0)
							{
								if(GetItemPos())
								{
									m_nState = 2;
									SetMoveDir(m_InitInfo.nInitDir);
								}
								else
								{
									m_nState = 6;
									SetMoveDir(m_InitInfo.nInitDir);
								}
							}
							else
							{
								m_nState = 6;
								SetMoveDir(m_InitInfo.nInitDir);
							}
						}
					}
				}
				break;
			case 2:
				{	
					v0 = transform.position;
					v1 = m_InitInfo.vIn_1;
					v0 = Vector3.MoveTowards(v0, v1, Time.deltaTime * m_ftMoveSpeed);
					transform.position = v0;
					if(Vector3.Distance(v0, v1) < 0.1f)
					{
						m_nState = 5;
						// Face toward the item spot before walking to it.
						if(m_vItemPos.x < v0.x)
						{
							SetMoveDir(0);
						}
						else
						{
							SetMoveDir(1);
						}
					}
				}
				break;
			case 5:
				{				
					v0 = transform.position;
					v1 = m_vItemPos;
					v0 = Vector3.MoveTowards(v0, v1, Time.deltaTime * m_ftMoveSpeed);
					transform.position = v0;
					if(Vector3.Distance(v0, v1) < 0.1f)
					{
						// The next stop is state 3, after the 1 s pause; state 5 comes before 3 on
						// the route despite its number.
						m_nState = 3;
						
						m_ftPauseDuration = 1f;
					}
				}
				break;
			case 3:
				{				
					v0 = transform.position;
					v1 = m_InitInfo.vOut_0;
					v0 = Vector3.MoveTowards(v0, v1, Time.deltaTime * m_ftMoveSpeed);
					transform.position = v0;
					if(Vector3.Distance(v0, v1) < 0.1f)
					{
						m_nState = 4;
						SetMoveDir(m_InitInfo.nInitDir);
					}
				}
				break;
			case 4:
				{				
					v0 = transform.position;
					v1 = m_InitInfo.vOut_1;
					v0 = Vector3.MoveTowards(v0, v1, Time.deltaTime * m_ftMoveSpeed);
					transform.position = v0;
					if(Vector3.Distance(v0, v1) < 0.1f)
					{
						m_nState = 6;
						SetMoveDir(m_InitInfo.nInitDir);
					}
				}
				break;
			case 6:
				{				
					v0 = transform.position;
					v1 = m_InitInfo.vEnd;
					v0 = Vector3.MoveTowards(v0, v1, Time.deltaTime * m_ftMoveSpeed);
					transform.position = v0;
					if(Vector3.Distance(v0, v1) < 0.1f)
					{
						// Reaching vEnd removes the NPC; this is the only exit from the state
						// machine.
						Destroy(gameObject);
					}
				}
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Stores the route waypoints and applies the starting facing.
	/// </summary>
	void Init(NpcInitInfo info)
	{
		m_InitInfo = info;
		SetMoveDir(info.nInitDir);
	}
	
	bool GetItemPos()
	{
		GameObject obj0 = GameObject.FindWithTag("UI");
		GameObject obj1 = obj0.GetComponent<Base>().m_AinShop_Scene;
		// GetItemPosList writes straight into m_vItemPos, and its bool decides whether the NPC can
		// visit.
		if(obj1.GetComponent<AinShop>().GetItemPosList(out m_vItemPos))
		{
			return true;
		}
		
		return false;
	}
	
	void SetMoveDir(int nNew)
	{
		if(m_nCurDir == nNew)
		{
			return;
		}

		m_nCurDir = nNew;

		switch(m_nCurDir)
		{
		case 0:
			{
				m_Left.SetActive(true);
				m_Right.SetActive(false);
			}
			break;
		case 1:
			{
				m_Left.SetActive(false);
				m_Right.SetActive(true);
			}
			break;
		// Directions 2 and 3 both hide both sprites.
		case 2:
			{
				m_Left.SetActive(false);
				m_Right.SetActive(false);
			}
			break;
		case 3:
			{
				m_Left.SetActive(false);
				m_Right.SetActive(false);
			}
			break;		
		default:
			break;
		}
	}
	
	void OnPress(bool isDown)
	{
		if(isDown)
		{
			// Taps only matter while approaching (1) or leaving (6).
			if(1 == m_nState)
			{
				bool b0 = false;
				// Entry is forced only if some offline sale slot holds an ID above zero;
				// otherwise, a tap clears an earlier force.
				for(int i = 0; i < Singleton<ShopHelper>.InStance().mOffLineSaleItemID.Length; i ++)
				{
					if(Singleton<ShopHelper>.InStance().mOffLineSaleItemID[i] > 0)
					{
						b0 = true;
						break;
					}				
				}
				
				if(b0)
				{
					m_bGetIn_Force = true;
					
					if(null != m_Sign_OK)
					{						
						m_Sign_OK.SetActive(true);
						m_Sign_OK.SendMessage("ScaleStart", SendMessageOptions.DontRequireReceiver);
						Destroy(m_Sign_OK, 1f);
						// Nulling the field after the delayed Destroy makes each sign show at most
						// once per NPC.
						m_Sign_OK = null;
					}
				}
				else
				{
					m_bGetIn_Force = false;
					
					if(null != m_Sign_Fail)
					{						
						m_Sign_Fail.SetActive(true);
						m_Sign_Fail.SendMessage("ScaleStart", SendMessageOptions.DontRequireReceiver);
						Destroy(m_Sign_Fail, 1f);
						m_Sign_Fail = null;
					}
				}
			}
			else if(6 == m_nState)
			{
				if(null != m_Sign_Fail)
				{						
					m_Sign_Fail.SetActive(true);
					m_Sign_Fail.SendMessage("ScaleStart", SendMessageOptions.DontRequireReceiver);
					Destroy(m_Sign_Fail, 1f);
					m_Sign_Fail = null;
				}
			}
		}
	}
}
