/*
 * Plus or minus button for a price in the check confirm window. A click sends Price_Add with
 * m_bAdd once, and holding the button repeats that message every 0.05 seconds after about a
 * one-second delay.
 */
using UnityEngine;
using mientrylib;
using Mono.Xml;

public class CheckPrice_Add_Or_Reduce : MonoBehaviour
{
	public bool m_bAdd;

	bool m_bPress;

	float m_ftLastTriggerTime;

	GameObject m_UI;

	void Start()
	{
		m_UI = GameObject.FindWithTag("UI");
	}

	void Update()
	{
		if(m_bPress && m_ftLastTriggerTime + 0.05f < Time.time)
		{
			m_ftLastTriggerTime = Time.time;

			m_UI.GetComponent<Base>().m_CheckConfirm.SendMessage("Price_Add", m_bAdd, SendMessageOptions.DontRequireReceiver);
		}

	}

	void OnClick()
	{
		m_UI.GetComponent<Base>().m_CheckConfirm.SendMessage("Price_Add", m_bAdd, SendMessageOptions.DontRequireReceiver);
	}

	void OnPress(bool isDown)
	{
		m_bPress = isDown;
		if(isDown)
		{
			// Example: a press at t=10 stores 11, so the first repeat fires once Time.time passes
			// 11.05.
			m_ftLastTriggerTime = Time.time + 1.0f;
		}


	}
}

public class CheckWindow_ChooseItem : MonoBehaviour
{
}
