/// <summary>
/// The declare war execute reply's state, also stored as the check state.
/// </summary>
public class ActivityDeclareWarExecuteData
{
	public int state;
}
