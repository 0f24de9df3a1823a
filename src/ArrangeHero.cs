/// <summary>
/// A hero in a formation seat.
/// </summary>
public class ArrangeHero
{
	public int heroId;
}
