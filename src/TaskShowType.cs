/// <summary>
/// Where a task shows: the daily task list or the stage tasks.
/// </summary>
public enum TaskShowType
{
	dataTask,
	stageTask
}
