/// <summary>
/// Plain record of an id, a type number and a name.
/// </summary>
public class Beauty_Info
{
    public int nID;
    public int nType;
    public string strName;
}
