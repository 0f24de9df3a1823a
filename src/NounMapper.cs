/// <summary>
/// Short texts for numbers and names of the game's values.
/// </summary>
public class NounMapper
{
	/// <summary>
	/// Up to 99999 as it is, then in thousands (K) up to 99999K, then in millions (M).
	/// </summary>
	public static string getShortNumber(long pNumber)
	{
		if (pNumber < 100000)
		{
			return pNumber.ToString();
		}
		if (pNumber < 100000000)
		{
			return pNumber / 1000 + "K";
		}
		return pNumber / 1000000 + "M";
	}
}
