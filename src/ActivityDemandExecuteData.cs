/// <summary>
/// A demand execute reply; its timesLeft overwrites the check's timesLeft.
/// </summary>
public class ActivityDemandExecuteData
{
	public int gainedContribution;
	public int multiple;
	public int timesLeft;
}
