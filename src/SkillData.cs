using System.Collections.Generic;

/// <summary>
/// A skill's prototype from Config/Skill.json, with its values by grade.
/// </summary>
public class SkillData
{
	public int skillID;
	public string iconName;
	public List<SkillGradeValue> grades = new List<SkillGradeValue>();
}
