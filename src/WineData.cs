/// <summary>
/// One wine: its level and the exp it gives.
/// </summary>
public class WineData
{
	public int wineLevel;
	public int exp;
}
