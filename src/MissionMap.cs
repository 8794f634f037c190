/// <summary>
/// Plain data holder of public fields; integers default to zero, strName to empty.
/// </summary>
public class MissionMap{

	public int nID;
	public int nPassA;
	public int nNextMapID;
	public int nFirstPoint;
	public int nLastPoint;
	public int isActive;
	public int nPassEva;
	public string strName=string.Empty;
}
