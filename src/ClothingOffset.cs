/// <summary>
/// Placement of one clothing image, from the offset file.
/// </summary>
public class ClothingOffset
{
    public int nLeft;
    public int nTop;
    public int nWidth;
    public int nHeight;
}
