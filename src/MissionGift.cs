/// <summary>
/// Pairs two integers, lv and cloth, as a public-field record with no logic.
/// </summary>
public class MissionGift {
	public int lv;
	public int cloth;
}
