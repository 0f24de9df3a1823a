/// <summary>
/// Gives an OWTableView its cells.
/// </summary>
public interface OWTableViewDelegate
{
	int numberOfCellInTableView(UITable table);
	OWTableViewCell configCellAtIndex(UITable table, int index);
}
