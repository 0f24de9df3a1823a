/// <summary>
/// Reads the event replies into their data classes.
/// </summary>
public class ActivityDataParser
{
	public static ActivityGoldTreeCheckData parseActivityGoldTreeCheckData(JSONObject pJson)
	{
		ActivityGoldTreeCheckData tData = new ActivityGoldTreeCheckData();
		tData.currentGold = pJson.getLong("currentGold");
		tData.totalCount = pJson.getInt("totalCount");
		tData.currentCount = pJson.getInt("currentCount");
		tData.cost = pJson.getInt("cost");
		tData.dayLeft = pJson.getInt("dayLeft");
		return tData;
	}

	public static ActivityGoldTreeExecuteData parseActivityGoldTreeExecuteData(JSONObject pJson)
	{
		ActivityGoldTreeExecuteData tData = new ActivityGoldTreeExecuteData();
		tData.rewardGold = pJson.getLong("rewardGold");
		return tData;
	}

	public static ActivityDeclareWarCheckData parseActivityDeclareWarCheckData(JSONObject pJson)
	{
		ActivityDeclareWarCheckData tData = new ActivityDeclareWarCheckData();
		tData.state = pJson.getInt("state");
		return tData;
	}

	public static ActivityDeclareWarExecuteData parseActivityDeclareWarExecuteData(JSONObject pJson)
	{
		ActivityDeclareWarExecuteData tData = new ActivityDeclareWarExecuteData();
		tData.state = pJson.getInt("state");
		return tData;
	}
}
