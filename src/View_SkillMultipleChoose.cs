using System.Collections.Generic;

/// <summary>
/// Chooses up to max of the player's skills; sure() hands the chosen ids to sureEvent.
/// </summary>
public class View_SkillMultipleChoose : BaseView
{
	public UILabel labelChoosed;
	public event EventWithLongList sureEvent;

	private List<long> choosedIds;
	private int max;

	public void initView(List<long> pChoosedIds, int pMax)
	{
		choosedIds = new List<long>(pChoosedIds);
		max = pMax;
		refresh();
	}

	/// <summary>
	/// Toggles the skill of id pId; a new one is taken only below max.
	/// </summary>
	public void choose(long pId)
	{
		if (choosedIds.Contains(pId))
		{
			choosedIds.Remove(pId);
		}
		else if (choosedIds.Count < max && PlayerSkillData.getPlayerSkillData(pId) != null)
		{
			choosedIds.Add(pId);
		}
		refresh();
	}

	public void sure()
	{
		if (sureEvent != null)
		{
			sureEvent(choosedIds);
		}
		close();
	}

	private void refresh()
	{
		labelChoosed.text = choosedIds.Count + "/" + max + ": " + string.Join(", ", choosedIds);
	}
}
