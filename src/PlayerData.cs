/// <summary>
/// The player's gold, level and skill points, read from the player data reply.
/// </summary>
public class PlayerData
{
	public long gold;
	public int playerLevel;
	public long skillSpoint;
}
