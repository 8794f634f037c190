/// <summary>
/// Groups four public integer fields, id, score, goldAd and gemAd, with no behaviour.
/// </summary>
public class MissionStatus {
	public int id;
	public int score;
	public int goldAd;
	public int gemAd;
}
