/*
 * Fills four labels from a result record and, when closed, hides itself and the theme backdrop,
 * adds the stored score to the running total and advances progress. If Base still yields a theme,
 * the mission window restarts for it; otherwise the total is posted with the player's id and name,
 * and the world map reopens. SetThemeInfo must run before Close, which reads the record it stores.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// Theme contest result: the score, the theme name and the gold or gems won. Its close ends the
/// round: the next theme's round starts, or after the last one the run's total is committed.
/// </summary>
public class ThemeScore : MonoBehaviour
{
    public class ThemeInfo
    {
        public int nScore;
        public string strName;
        public int nGold;
        public int nGem;
    }

    public GameObject m_ScoreLabel;
    public GameObject m_NameLabel;
    public GameObject m_GoldLabel;
    public GameObject m_GemLabel;

    /// <summary>
    /// Starts as an all-zero record, so a Close with no SetThemeInfo before it adds a score of 0.
    /// </summary>
    private ThemeInfo m_Info = new ThemeInfo();

    void SetThemeInfo(ThemeInfo info)
    {
        m_Info = info;
        m_ScoreLabel.GetComponent<UILabel>().text = info.nScore.ToString();
        m_NameLabel.GetComponent<UILabel>().text = info.strName;
        m_GoldLabel.GetComponent<UILabel>().text = info.nGold.ToString();
        m_GemLabel.GetComponent<UILabel>().text = info.nGem.ToString();
    }

    void Close()
    {
        GameObject ui = GameObject.FindWithTag("UI");
        gameObject.SetActive(false);
        ui.GetComponent<Base>().m_Theme_BG.SendMessage("HideAll", SendMessageOptions.DontRequireReceiver);
        ui.GetComponent<Base>().m_Theme_BG.SetActive(false);

        ui.SendMessage("TotalScore_Add", m_Info.nScore, SendMessageOptions.DontRequireReceiver);
        ui.SendMessage("ThemeProgressAdd", SendMessageOptions.DontRequireReceiver);
        // SendMessage runs its receivers before returning, so this check comes after both messages
        // are handled; a nonzero value reopens the mission window and returns before the commit.
        if (0 != ui.GetComponent<Base>().GetOneTheme())
        {
            ui.GetComponent<Base>().m_Mission.SetActive(true);
            ui.GetComponent<Base>().m_Mission.SendMessage("Reset", EUI_Type.Theme, SendMessageOptions.DontRequireReceiver);
            return;
        }

        CSAskCompetitionCommitScore req = new CSAskCompetitionCommitScore();
        req.score = ui.GetComponent<Base>().m_nTheme_Total;
        req.uid = Singleton<PlayerHelper>.InStance().mUID;
        req.name = Singleton<PlayerHelper>.InStance().mName;
        // The reply is read only in this callback: a result of 2 shows nothing, and any other
        // result goes to GameData.ShowNotice.
        Singleton<UnityHttpHelper>.InStance().Post(req, 5000, (JsonData resp) =>
        {
            int result = (int)resp["result"];
            if (result != 2)
            {
                GameData.ShowNotice(result);
            }
        });

        ui.GetComponent<Base>().m_WorldMapWindow.SetActive(true);
        ui.GetComponent<Base>().m_WorldMapWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
        ui.SendMessage("ChangeLevel", SendMessageOptions.DontRequireReceiver);
    }
}
