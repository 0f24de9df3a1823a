/// <summary>
/// The shooting event's check; its screen and reply are not part of this game's files, so nothing
/// fills it and the hub keeps its entry hidden.
/// </summary>
public class ActivityShootRewardCheckData
{
	public bool isOpen;
}
