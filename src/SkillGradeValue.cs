/// <summary>
/// One grade of a skill and the skill points recycling it gives back.
/// </summary>
public class SkillGradeValue
{
	public int grade;
	public int recycleSP;
}
