/// <summary>
/// One item's front (0) and back (1) graphic with their offsets.
/// </summary>
public class ClothingResInfo
{
    public int nID;
    public UnityEngine.Object prefab_0;
    public UnityEngine.Object prefab_1;
    public ClothingOffset offset_0;
    public ClothingOffset offset_1;
}
