using UnityEngine;

/// <summary>
/// The exp each level needs, by exp table, read once from Config/Exp.json.
/// </summary>
public class ExpPrototype
{
	private static JSONObject table;

	/// <summary>
	/// The exp needed at pLevel of table pExpID; 0 where there is no entry.
	/// </summary>
	public static int getExpByIDAndLevel(int pExpID, int pLevel)
	{
		if (table == null)
		{
			table = new JSONObject();
			table.ParseJson(Resources.Load<TextAsset>("Config/Exp").text);
		}
		foreach (JSONObject tItem in table.list)
		{
			if (tItem.getInt("expID") == pExpID && tItem.getInt("level") == pLevel)
			{
				return tItem.getInt("exp");
			}
		}
		return 0;
	}
}
