/*
 * Steps through a list of element objects one per second, showing only the element whose index
 * equals the step. After ten seconds it hides the delay window held by the UI-tagged object.
 * Update turns the seconds since Reset into a step from 0 to 10. CustomEvent runs a step only when
 * it is higher than m_nProgress, so each step runs at most once and skipped steps are never
 * replayed. Reset restarts the sequence.
 */
using UnityEngine;
using System.Collections.Generic;

// 此脚本负责延时弹出窗口
public class DelayWindow : MonoBehaviour
{
    private float m_ftTime;
    private int m_nProgress = -1;

    public List<GameObject> m_ElementList = new List<GameObject>(); // 只是想显示一个字的

    void Update()
    {
        // Before Reset is first called m_ftTime is 0, so elapsed time is counted from the start of
        // the game.
        float ftTmp = Time.time - m_ftTime;
        if (ftTmp < 1f)
        {
            CustomEvent(0);
        }
        else if (ftTmp < 2f)
        {
            CustomEvent(1);
        }
        else if (ftTmp < 3f)
        {
            CustomEvent(2);
        }
        else if (ftTmp < 4f)
        {
            CustomEvent(3);
        }
        else if (ftTmp < 5f)
        {
            CustomEvent(4);
        }
        else if (ftTmp < 6f)
        {
            CustomEvent(5);
        }
        else if (ftTmp < 7f)
        {
            CustomEvent(6);
        }
        else if (ftTmp < 8f)
        {
            CustomEvent(7);
        }
        else if (ftTmp < 9f)
        {
            CustomEvent(8);
        }
        else if (ftTmp < 10f)
        {
            CustomEvent(9);
        }
        else
        {
            CustomEvent(10);
        }
    }

    // 以下函数放在某个时间之后调用
    void CustomEvent(int nProgress)
    {
        GameObject uiObj = GameObject.FindWithTag("UI");
        if (m_nProgress >= nProgress)
        {
            return; // 已经过了这一步
        }

        m_nProgress = nProgress;    // 更新到此进度
        switch (m_nProgress)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
                // Steps 0 to 9 share this loop; with ten elements, step 3 shows element 3 and
                // hides the other nine.
                for (int i = 0; i < m_ElementList.Count; i++)
                {
                    if (m_nProgress == i)
                    {
                        m_ElementList[i].SetActive(true);
                    }
                    else
                    {
                        m_ElementList[i].SetActive(false);
                    }
                }
                break;
            case 10:
                // At step 10 an element is shown only if the list has more than ten, so with ten
                // or fewer all are hidden before the window closes.
                for (int i = 0; i < m_ElementList.Count; i++)
                {
                    if (m_nProgress == i)
                    {
                        m_ElementList[i].SetActive(true);
                    }
                    else
                    {
                        m_ElementList[i].SetActive(false);
                    }
                }

                uiObj.GetComponent<Base>().m_DelayWindow.SetActive(false);
                break;
            default:
                break;
        }
    }

    private void Reset()
    {
        m_ftTime = Time.time;
        m_nProgress = -1;
    }
}
