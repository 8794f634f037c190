using UnityEngine;

/// <summary>
/// Theme contest result: the score, the theme name and the gold or gems won.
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

    void SetThemeInfo(ThemeInfo info)
    {
        m_ScoreLabel.GetComponent<UILabel>().text = info.nScore.ToString();
        m_NameLabel.GetComponent<UILabel>().text = info.strName;
        m_GoldLabel.GetComponent<UILabel>().text = info.nGold.ToString();
        m_GemLabel.GetComponent<UILabel>().text = info.nGem.ToString();
    }
}
