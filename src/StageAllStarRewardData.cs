/// <summary>
/// A chapter's all-star reward: gold and diamonds, keyed by chapterID.
/// </summary>
public class StageAllStarRewardData
{
	public int chapterID;
	public long gold;
	public long diamond;
}
