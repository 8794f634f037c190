/*
 * Plays a timed four-step sequence measured from the last Reset call. Each frame, Update maps
 * elapsed time to a step number. CustomEvent runs each step at most once and in rising order,
 * because m_nProgress only moves forward until Reset sets it back to -1. The steps start the pin
 * animation, then stop it and raise the white cover, then hide the compose effect and ask the
 * clothing compose object to make the clothing and refresh its UI.
 */
using UnityEngine;

public class ComposeEffectWindow : MonoBehaviour
{
    private float m_ftTime;
    private int m_nProgress = -1;

    private void Update()
    {
        float ftTmp = Time.time - m_ftTime;
        // Step 0 runs before 0.5 s, step 1 until 1.7 s, step 2 until 2 s, and step 3 after that,
        // so a frame at 1.8 s selects step 2.
        if (ftTmp < 0.5f)
        {
            CustomEvent(0);
        }
        else if (ftTmp < 1.7f)
        {
            CustomEvent(1);
        }
        else if (ftTmp < 2f)
        {
            CustomEvent(2);
        }
        else
        {
            CustomEvent(3);
        }
    }

    private void Reset()
    {
        m_ftTime = Time.time;
        m_nProgress = -1;
    }

    // 以下函数放在某个时间之后调用
    void CustomEvent(int nProgress)
    {
        // If a slow frame jumps past a step, that step is skipped rather than run late; step 3 can
        // run even though step 2 never did.
        if (m_nProgress >= nProgress)
        {
            return; // 已经过了这一步
        }

        m_nProgress = nProgress;    // 更新到此进度
        switch (m_nProgress)
        {
            case 0:
                Base.GetInit().m_ClothingCompose.SendMessage("Pin_Start", SendMessageOptions.DontRequireReceiver); // 开始加载动作
                break;
            case 1:
                break;
            case 2:
                Base.GetInit().m_ClothingCompose.SendMessage("Pin_Stop", SendMessageOptions.DontRequireReceiver);
                Base.GetInit().m_WhiteCover.SetActive(true);
                Base.GetInit().m_WhiteCover.SendMessage("Reset", 1, SendMessageOptions.DontRequireReceiver);
                break;
            case 3:
                Base.GetInit().m_ComposeEffect.SetActive(false);
                Base.GetInit().m_ClothingCompose.SendMessage("Clothing_Make", SendMessageOptions.DontRequireReceiver); // 制作服装
                Base.GetInit().m_ClothingCompose.SendMessage("RefreshUI", SendMessageOptions.DontRequireReceiver);
                break;
            default:
                break;
        }
    }
}
