/// <summary>
/// The item ids the avatar wears, one per slot (0 = nothing).
/// </summary>
public class AvtData
{
    public int nHair_ID;
    public int nCoat_ID;
    public int nUpDress_ID;
    public int nDownDress_ID;
    public int nOnePieceDress_ID;
    public int nStocking_ID;
    public int nShoes_ID;
    public int nDeck_Head_ID;
    public int nDeck_Ear_ID;
    public int nDeck_Neck_ID;
    public int nDeck_Hand_ID;
    public int nDeck_Middle_ID;
    public int nDeck_Leg_ID;
    public int nDeck_Other_ID;
    public int nDeck_Bag_ID;
    public int nEye_ID;
    public int nMouth_ID;
    public int nTattoo_ID;
}
