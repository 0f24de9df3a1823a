public class PlayerSkillData
{
	/// <summary>
	/// The player's skill of that id, or null.
	/// </summary>
	public static PlayerSkill getPlayerSkillData(long pId)
	{
		foreach (PlayerSkill tSkill in GameData.singleTon().playerSkillData)
		{
			if (tSkill.id == pId)
			{
				return tSkill;
			}
		}
		return null;
	}
}
