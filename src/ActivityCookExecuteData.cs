/*
 * The wine list from a cook execute reply, read by parseWines.
 */
using System.Collections.Generic;

public class ActivityCookExecuteData
{
	public List<WineData> wines;
}
