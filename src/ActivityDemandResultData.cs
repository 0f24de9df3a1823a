/// <summary>
/// A demand roll's result; its timesLeft is copied into the check data.
/// </summary>
public class ActivityDemandResultData
{
	public int freeTimesLeft;
	public int goldCost;
	public int multiple;
	public int bingoNumber;
	public int gainedContribution;
	public int timesLeft;
}
