public class PlayerTaskData
{
	/// <summary>
	/// Whether a task of that kind is new, for the hub's badges.
	/// </summary>
	public static bool hasNew(TaskShowType pType)
	{
		return GameData.singleTon().playerTaskData.Exists(tTask => tTask.showType == pType && tTask.isNew);
	}
}
