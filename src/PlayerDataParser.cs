/*
 * Turns each player data reply, already parsed into a JSONObject, into new data objects;
 * PlayerDataHandler calls one method per command and stores the result in GameData. Single fields
 * are read by key with getInt, getLong or getStr. Lists come from the reply's "heroes", "skills"
 * or "tasks" array, one object per element, kept in the order of the array.
 */
using System.Collections.Generic;

/// <summary>
/// Reads the player data replies into their data classes.
/// </summary>
public class PlayerDataParser
{
	public static PlayerData parsePlayerData(JSONObject pJson)
	{
		PlayerData tData = new PlayerData();
		tData.gold = pJson.getLong("gold");
		tData.playerLevel = pJson.getInt("playerLevel");
		tData.skillSpoint = pJson.getLong("skillSpoint");
		return tData;
	}

	public static List<PlayerHero> parsePlayerHeroData(JSONObject pJson)
	{
		List<PlayerHero> tHeroes = new List<PlayerHero>();
		// Each element of the "heroes" array becomes one PlayerHero with its name, level and exp.
		foreach (JSONObject tJson in pJson.GetField("heroes").list)
		{
			PlayerHero tHero = new PlayerHero();
			tHero.heroId = tJson.getInt("heroId");
			tHero.heroFinalName = tJson.getStr("heroFinalName");
			tHero.heroLevel = tJson.getInt("heroLevel");
			tHero.exp = tJson.getInt("exp");
			tHeroes.Add(tHero);
		}
		return tHeroes;
	}

	public static PlayerContributionData parsePlayerContributionData(JSONObject pJson)
	{
		PlayerContributionData tData = new PlayerContributionData();
		tData.currentContribution = pJson.getLong("currentContribution");
		return tData;
	}

	public static List<ArrangeHero> parseArrangeData(JSONObject pJson)
	{
		List<ArrangeHero> tSeats = new List<ArrangeHero>();
		foreach (JSONObject tJson in pJson.GetField("heroes").list)
		{
			ArrangeHero tSeat = new ArrangeHero();
			// In the arrange reply each element of "heroes" is a bare number, the hero's id, so it
			// is read with getInt and no key; a seat's place in the list is its place in the
			// array.
			tSeat.heroId = tJson.getInt();
			tSeats.Add(tSeat);
		}
		return tSeats;
	}

	public static List<PlayerSkill> parsePlayerSkillData(JSONObject pJson)
	{
		List<PlayerSkill> tSkills = new List<PlayerSkill>();
		foreach (JSONObject tJson in pJson.GetField("skills").list)
		{
			PlayerSkill tSkill = new PlayerSkill();
			// The skill's own id is a long and is the key PlayerSkillData looks up; skillID is the
			// prototype's int id.
			tSkill.id = tJson.getLong("id");
			tSkill.skillID = tJson.getInt("skillID");
			tSkill.skillLevel = tJson.getInt("skillLevel");
			tSkills.Add(tSkill);
		}
		return tSkills;
	}

	public static List<PlayerTask> parsePlayerTaskData(JSONObject pJson)
	{
		List<PlayerTask> tTasks = new List<PlayerTask>();
		foreach (JSONObject tJson in pJson.GetField("tasks").list)
		{
			PlayerTask tTask = new PlayerTask();
			tTask.taskId = tJson.getInt("taskId");
			tTask.name = tJson.getStr("name");
			// showType is sent as the enum's number: 0 is dataTask and 1 is stageTask, in
			// declaration order.
			tTask.showType = (TaskShowType)tJson.getInt("showType");
			// isNew is taken from the field's boolean value b.
			tTask.isNew = tJson.GetField("isNew").b;
			tTasks.Add(tTask);
		}
		return tTasks;
	}
}
