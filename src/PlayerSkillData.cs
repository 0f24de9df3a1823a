public class PlayerSkillData
{
	/// <summary>
	/// The player's skill of that id, or null.
	/// </summary>
	public static PlayerSkill getPlayerSkillData(long pId)
	{
		return GameData.singleTon().playerSkillData.Find(tSkill => tSkill.id == pId);
	}
}
