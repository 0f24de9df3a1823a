/*
 * Reads the Config/Skill text asset from Resources into one SkillData per top-level item, each
 * carrying its grade values in file order, and GameStart stores the list in GameData. The two
 * lookups scan in order and return the first match, or null when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skills' prototypes, read from Config/Skill.json.
/// </summary>
public class SkillPrototype
{
	public static List<SkillData> loadSkillPrototype()
	{
		JSONObject tJson = new JSONObject();
		tJson.ParseJson(Resources.Load<TextAsset>("Config/Skill").text);
		List<SkillData> tSkills = new List<SkillData>();
		foreach (JSONObject tItem in tJson.list)
		{
			SkillData tSkill = new SkillData();
			tSkill.skillID = tItem.getInt("skillID");
			tSkill.iconName = tItem.getStr("iconName");
			// Each entry of the item's "grades" array is added as one SkillGradeValue, in array
			// order.
			foreach (JSONObject tGradeJson in tItem.GetField("grades").list)
			{
				SkillGradeValue tGrade = new SkillGradeValue();
				tGrade.grade = tGradeJson.getInt("grade");
				tGrade.recycleSP = tGradeJson.getInt("recycleSP");
				tSkill.grades.Add(tGrade);
			}
			tSkills.Add(tSkill);
		}
		return tSkills;
	}

	public static SkillData getSkillPrototype(List<SkillData> pSkills, int pSkillID)
	{
		foreach (SkillData tSkill in pSkills)
		{
			if (tSkill.skillID == pSkillID)
			{
				return tSkill;
			}
		}
		return null;
	}

	/// <summary>
	/// For example, asking for grade 6 of a skill whose grades run from 1 to 5 returns null.
	/// </summary>
	public static SkillGradeValue getSkillGradeValueByGrade(SkillData pSkill, int pGrade)
	{
		foreach (SkillGradeValue tGrade in pSkill.grades)
		{
			if (tGrade.grade == pGrade)
			{
				return tGrade;
			}
		}
		return null;
	}
}
