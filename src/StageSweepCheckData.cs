/// <summary>
/// A stage's sweep count and the cost to reset it.
/// </summary>
public class StageSweepCheckData
{
	public int stageID;
	public int sweepTimes;
	public int resetCost;
}
