using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Theme contest dressing: the theme's garments part by part on a 1v1 step element; a tapped one goes on the theme girl.
/// </summary>
public class ThemeWindow : MonoBehaviour {

	public GameObject m_Element;

	List<List<int>> m_Parts = new List<List<int>>();
	int m_nProgress = -1;

	void Reset(){

		CompetitionThemeDetail theme = Singleton<CompetitionThemeTleHelper>.InStance().FindCompetTheme((uint)Base.GetInit().GetOneTheme());
		// Only the parts that hold garments are offered, each with its five slots.
		m_Parts.Clear();
		for(int i = (int)AttireTle.EAvtPart.EAT_GOWN; i < (int)AttireTle.EAvtPart.EAT_MAX; i++)
		{
			if(theme.mCloths[i][0] != 0)
			{
				m_Parts.Add(new List<int>(System.Array.ConvertAll(theme.mCloths[i], id => (int)id)));
			}
		}
		m_nProgress = -1;
		SelectOne(0);
	}

	void TryOn(int nID){
		Base.GetInit().m_Theme_BG.SendMessage("ChangeClothing",nID,SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Shows the next part; after the last one the first comes again.
	/// </summary>
	void SelectOne(int nID){
		m_nProgress = (m_nProgress + 1) % m_Parts.Count;
		m_Element.SendMessage("Reset",m_Parts[m_nProgress],SendMessageOptions.DontRequireReceiver);
	}
}
