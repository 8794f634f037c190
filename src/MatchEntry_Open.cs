/*
 * Each click flips m_bDown and plays the down or up animator state to match, then advances the
 * 3-match cover.
 */
using UnityEngine;

public class MatchEntry_Open : MonoBehaviour {

	void OnClick()
    {
        // 动画播放
        if (m_bDown)
        {
            m_bDown = false;
            GetComponent<Animator>().Play("up");
        }
        else
        {
            m_bDown = true;
            GetComponent<Animator>().Play("down");
        }

        GameObject UI_Obj = GameObject.FindWithTag("UI");

        UI_Obj.GetComponent<Base>().m_Cover_To_3_Match.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);

    }

    /// <summary>
    /// Clears m_bDown without playing an animation, so the next click plays down.
    /// </summary>
    private void Reset()
    {
        m_bDown = false;
    }

    bool m_bDown = false;
}
