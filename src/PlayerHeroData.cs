using System.Collections.Generic;

public class PlayerHeroData
{
	/// <summary>
	/// The player's hero of that id, or null.
	/// </summary>
	public static PlayerHero getPlayerHeroData(List<PlayerHero> pHeroes, int pHeroId)
	{
		foreach (PlayerHero tHero in pHeroes)
		{
			if (tHero.heroId == pHeroId)
			{
				return tHero;
			}
		}
		return null;
	}
}
