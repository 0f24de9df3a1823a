/// <summary>
/// The formation in GameData.arrangeData, seats in order.
/// </summary>
public class ArrangeData
{
	public static int getTakenSeatCount()
	{
		return GameData.singleTon().arrangeData.Count;
	}

	public static ArrangeHero getArrangeHeroByOrder(int pOrder)
	{
		return GameData.singleTon().arrangeData[pOrder];
	}
}
