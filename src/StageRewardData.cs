/// <summary>
/// A stage's reward with the stars earned, gold and exp.
/// </summary>
public class StageRewardData
{
	public int stageID;
	public int star;
	public long gold;
	public long exp;
}
