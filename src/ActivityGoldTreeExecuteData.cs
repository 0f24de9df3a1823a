/// <summary>
/// The gold won by one gold tree shake, read as a long.
/// </summary>
public class ActivityGoldTreeExecuteData
{
	public long rewardGold;
}
