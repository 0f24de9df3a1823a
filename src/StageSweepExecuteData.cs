/// <summary>
/// A sweep's gold and exp, with the stage's updated count and reset cost.
/// </summary>
public class StageSweepExecuteData
{
	public int stageID;
	public long gold;
	public long exp;
	public int sweepTimes;
	public int resetCost;
}
