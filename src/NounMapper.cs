using UnityEngine;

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

	/// <summary>
	/// Quality 1 to 5: white, green, blue, purple, orange; white otherwise.
	/// </summary>
	public static Color getColorByQuality(int pQuality)
	{
		switch (pQuality)
		{
		case 2:
			return new Color(0.2f, 0.8f, 0.2f);
		case 3:
			return new Color(0.2f, 0.5f, 1f);
		case 4:
			return new Color(0.7f, 0.3f, 0.9f);
		case 5:
			return new Color(1f, 0.6f, 0.1f);
		default:
			return Color.white;
		}
	}
}
