/*
 * Reads the Config/Hero text asset from Resources into one HeroData per item of its top-level
 * array, kept in file order, and GameStart stores that list in GameData. getHeroPrototype scans a
 * list in order and returns the first hero whose heroId matches, or null when none does.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The heroes' prototypes, read from Config/Hero.json.
/// </summary>
public class HeroPrototype
{
	public static List<HeroData> loadHeroPrototype()
	{
		JSONObject tJson = new JSONObject();
		tJson.ParseJson(Resources.Load<TextAsset>("Config/Hero").text);
		List<HeroData> tHeroes = new List<HeroData>();
		foreach (JSONObject tItem in tJson.list)
		{
			HeroData tHero = new HeroData();
			tHero.heroId = tItem.getInt("heroId");
			tHero.expID = tItem.getInt("expID");
			tHero.quality = tItem.getInt("quality");
			tHero.imageName = tItem.getStr("imageName");
			tHeroes.Add(tHero);
		}
		return tHeroes;
	}

	public static HeroData getHeroPrototype(List<HeroData> pHeroes, int pHeroId)
	{
		foreach (HeroData tHero in pHeroes)
		{
			if (tHero.heroId == pHeroId)
			{
				return tHero;
			}
		}
		return null;
	}
}
