using UnityEngine;

/// <summary>
/// The daily tasks, a line each, marked when new.
/// </summary>
public class View_DailyTaskList : BaseView
{
	public UITable table;

	public void initView()
	{
		foreach (PlayerTask tTask in GameData.singleTon().playerTaskData)
		{
			if (tTask.showType != TaskShowType.dataTask)
			{
				continue;
			}
			UILabel tLine = new GameObject("task" + tTask.taskId).AddComponent<UILabel>();
			tLine.transform.parent = table.transform;
			tLine.text = tTask.name + (tTask.isNew ? " [FF0000]NEW" : "");
		}
		table.repositionNow = true;
	}
}
