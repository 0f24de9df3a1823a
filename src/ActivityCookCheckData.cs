/*
 * The cook event's wine list; a non-empty list sets the hub's wine badge.
 */
using System.Collections.Generic;

public class ActivityCookCheckData
{
	public List<WineData> wines;
}
