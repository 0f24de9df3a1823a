/// <summary>
/// The marry event's check fields, which its handler stores whole.
/// </summary>
public class ActivityMarryCheckData
{
	public int times;
	public int nextVIP;
	public int nextVipTimes;
	public int allCost;
	public int doubleCost;
}
