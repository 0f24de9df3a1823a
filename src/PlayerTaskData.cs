public class PlayerTaskData
{
	/// <summary>
	/// Whether a task of that kind is new, for the hub's badges.
	/// </summary>
	public static bool hasNew(TaskShowType pType)
	{
		foreach (PlayerTask tTask in GameData.singleTon().playerTaskData)
		{
			if (tTask.showType == pType && tTask.isNew)
			{
				return true;
			}
		}
		return false;
	}
}
