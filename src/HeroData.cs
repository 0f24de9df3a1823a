/// <summary>
/// A hero's prototype from Config/Hero.json.
/// </summary>
public class HeroData
{
	public int heroId;
	public int expID;
	public int quality;
	public string imageName;
}
