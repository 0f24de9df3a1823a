using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolling list of cells on a UITable, filled by its delegate.
/// </summary>
public class OWTableView : MonoBehaviour
{
	public UITable table;
	public event EventWithFloat onScrollValue;

	private OWTableViewDelegate tableDelegate;
	private List<OWTableViewCell> cells = new List<OWTableViewCell>();
	private float scrollValue;
	private bool canDrag = true;

	public void setDelegate(OWTableViewDelegate pDelegate)
	{
		tableDelegate = pDelegate;
	}

	/// <summary>
	/// Destroys the old cells, asks the delegate for the new ones, numbers them and lays them out.
	/// </summary>
	public void reloadData()
	{
		foreach (OWTableViewCell tCell in cells)
		{
			tCell.transform.parent = null;
			Destroy(tCell.gameObject);
		}
		cells.Clear();
		int tCount = tableDelegate.numberOfCellInTableView(table);
		for (int i = 0; i < tCount; i++)
		{
			OWTableViewCell tCell = tableDelegate.configCellAtIndex(table, i);
			tCell.index = i;
			cells.Add(tCell);
		}
		table.repositionNow = true;
	}

	public List<OWTableViewCell> getCells()
	{
		return cells;
	}

	/// <summary>
	/// Scrolls to pValue, 0 at the start and 1 at the end, and tells onScrollValue.
	/// </summary>
	public void setScroll(float pValue, bool pAnimated)
	{
		scrollValue = pValue;
		if (onScrollValue != null)
		{
			onScrollValue(pValue);
		}
	}

	public void enableDrag(bool pEnable)
	{
		canDrag = pEnable;
	}

	public override string ToString()
	{
		return "OWTableView scroll " + scrollValue + (canDrag ? " drag on" : " drag off");
	}
}
