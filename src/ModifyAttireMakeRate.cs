/*
 * On click, advances the third depot cover and asks the make helper to modify the make odds using
 * m_bAdd. When the helper refuses the change, a message is picked in order: a gold pay tip if
 * money is below the make cost, a floor warning at or below the recipe's lucky value, a ceiling
 * warning at 100, and otherwise the gold pay tip again.
 */
using UnityEngine;

public class ModifyAttireMakeRate : MonoBehaviour {

	void OnClick()
    {
        Base.GetInit().m_Cover_ToDepot_3.SendMessage("Cover_Next", SendMessageOptions.DontRequireReceiver);

        RecipeTle recipe = Singleton<RecipeHelper>.InStance().FindRecipe(Singleton<AttireMakeHelper>.InStance().mRecipeID);
        // Without a recipe for the current recipe ID nothing more runs, though the cover has
        // already advanced.
        if (recipe == null)
        {
            return;
        }

        if (!Singleton<AttireMakeHelper>.InStance().ModifyMakeOdds(m_bAdd))
        {
            // The order matters: low money wins over both odds messages, and with nLucky 30 and
            // odds 30 a player with enough money sees the floor warning.
            if (Singleton<PlayerHelper>.InStance().GetMoney() < Singleton<AttireMakeHelper>.InStance().mMakeMoney)
            {
                Base.GetInit().m_PayTipWindow.SetActive(true);
                Base.GetInit().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gold, SendMessageOptions.DontRequireReceiver);
            }
            else if (Singleton<AttireMakeHelper>.InStance().mMakeOdds <= recipe.nLucky)
            {
                CueWindow.GetInit().Open("几率不能低于" + recipe.nLucky + "%!", true, null, null);
            }
            else if (Singleton<AttireMakeHelper>.InStance().mMakeOdds >= 100)
            {
                CueWindow.GetInit().Open("几率已经达到100%!", true, null, null);
            }
            else 
            {
                Base.GetInit().m_PayTipWindow.SetActive(true);
                Base.GetInit().m_PayTipWindow.SendMessage("Reset", EUI_Type.PayTip_Gold, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Passed straight to ModifyMakeOdds to choose the kind of change; defaults to true.
    /// </summary>
    public bool m_bAdd = true;
}
