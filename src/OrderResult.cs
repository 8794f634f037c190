/// <summary>
/// Plain pair of an id and a result code, with no behaviour.
/// </summary>
public class OrderResult
{
    public int nID;
    public int nResult;
}
