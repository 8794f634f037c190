/// <summary>
/// Plain holder for the current page number and the page count.
/// </summary>
public class PageNumInfo
{
    public int nCurPage;
    public int nMaxPage;
}
