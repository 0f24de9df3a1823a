/// <summary>
/// The demand event's check; isInProcess makes the handler also read a result.
/// </summary>
public class ActivityDemandCheckData
{
	public int timesLeft;
	public int nextVipLevel;
	public int nextTotalTimes;
	public bool isInProcess;
}
