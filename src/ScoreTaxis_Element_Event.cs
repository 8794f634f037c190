/*
 * Forwards a row's UI input: clicks go to m_Root as SelectOne, and drags and presses go to Base's
 * m_Theme_Taxis object as DragEvent and PressEvent.
 */
using UnityEngine;

public class ScoreTaxis_Element_Event : MonoBehaviour {
	
	public GameObject m_Root;
	
	private GameObject m_UI;
	
	void OnClick() {
		m_Root.SendMessage( "SelectOne", SendMessageOptions.DontRequireReceiver );
	}
	
	void OnDrag( Vector2 delta ) {
		// The UI-tagged object is looked up on the first drag or press and cached, and the same
		// lookup is repeated in OnPress.
		if ( null == m_UI ) {
			m_UI= GameObject.FindWithTag("UI");
		}
		m_UI.GetComponent<Base>().m_Theme_Taxis.SendMessage( "DragEvent", delta, SendMessageOptions.DontRequireReceiver );
	}
	
	void OnPress( bool isDown ) {
		if ( null == m_UI ) {
			m_UI= GameObject.FindWithTag("UI");
		}
		m_UI.GetComponent<Base>().m_Theme_Taxis.SendMessage( "PressEvent", isDown, SendMessageOptions.DontRequireReceiver );
	}
}
