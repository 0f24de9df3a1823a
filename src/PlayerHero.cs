/// <summary>
/// One of the player's heroes, with its level and exp, from the hero data reply.
/// </summary>
public class PlayerHero
{
	public int heroId;
	public string heroFinalName;
	public int heroLevel;
	public int exp;
}
