/// <summary>
/// One of the player's tasks; showType and isNew drive the task list and the hub's badges.
/// </summary>
public class PlayerTask
{
	public int taskId;
	public string name;
	public TaskShowType showType;
	public bool isNew;
}
