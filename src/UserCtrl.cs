/*
 * Shows one of four child sprites for the player figure: moving left, idle left, moving right or
 * idle right. SetMoveDir switches between them, Stop turns whichever move is active into the
 * matching idle, and Reset returns to idle right.
 */
using UnityEngine;

public class UserCtrl : MonoBehaviour
{
    public  GameObject   m_Left;
    public  GameObject   m_Left_Idle;

    public  GameObject   m_Right;
    public  GameObject   m_Right_Idle;

    /// <summary>
    /// 99 matches no state, so Reset forces SetMoveDir(5) to apply the sprites again instead of
    /// returning early.
    /// </summary>
    int m_nMoveDir = 99;

    public void Reset()
    {
        m_nMoveDir = 99;
        SetMoveDir(5);
    }

    void Init(MissionMoveTo info)
    {
        
    }
    /// <summary>
    /// Only the two moving states change; an idle figure stays as it is.
    /// </summary>
    void Stop()
    {
        if (m_nMoveDir == 0)
        {
            SetMoveDir(4);
        }
        else if (m_nMoveDir == 1)
        {
            SetMoveDir(5);
        }
    }

    void SetMoveDir(int nNew)
    {
        // Repeated calls with the same state return here, so callers can send it every frame.
        if (m_nMoveDir == nNew)
            return;

        m_nMoveDir = nNew;
        // 0. left move
        // 1. right move
        // 4. left idle
        // 5. right idle
        switch (m_nMoveDir)
        {
        case 0:
            m_Left.SetActive(true);
            m_Left_Idle.SetActive(false);
            m_Right.SetActive(false);
            m_Right_Idle.SetActive(false);
            break;
        case 1:
            m_Left.SetActive(false);
            m_Left_Idle.SetActive(false);
            m_Right.SetActive(true);
            m_Right_Idle.SetActive(false);
            break;
        case 4:
            m_Left.SetActive(false);
            m_Left_Idle.SetActive(true);
            m_Right.SetActive(false);
            m_Right_Idle.SetActive(false);
            break;
        case 5:
            m_Left.SetActive(false);
            m_Left_Idle.SetActive(false);
            m_Right.SetActive(false);
            m_Right_Idle.SetActive(true);
            break;
        // Other values are stored but leave the sprites unchanged.
        default:
            break;
        }
    }
}
