using UnityEngine;

/// <summary>
/// A cell of an OWTableView; index is its place in the table.
/// </summary>
public class OWTableViewCell : MonoBehaviour
{
	public int index;
}
