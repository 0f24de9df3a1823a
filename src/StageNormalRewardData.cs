/// <summary>
/// A stage's normal reward: gold and exp, with no star count.
/// </summary>
public class StageNormalRewardData
{
	public int stageID;
	public long gold;
	public long exp;
}
