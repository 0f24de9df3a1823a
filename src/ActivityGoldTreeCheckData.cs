/// <summary>
/// The gold tree check; totalCount minus currentCount above zero sets hasShakeTime.
/// </summary>
public class ActivityGoldTreeCheckData
{
	public long currentGold;
	public int totalCount;
	public int currentCount;
	public int cost;
	public int dayLeft;
}
