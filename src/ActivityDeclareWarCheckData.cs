/// <summary>
/// state: 1101 not yet, 1102 done, 1103 can declare, 1104 reward.
/// </summary>
public class ActivityDeclareWarCheckData
{
	public int state;
}
