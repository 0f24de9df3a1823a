/// <summary>
/// One of the player's skills: its own long id, its prototype's skillID and its level.
/// </summary>
public class PlayerSkill
{
	public long id;
	public int skillID;
	public int skillLevel;
}
