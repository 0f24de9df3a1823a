public class ActivityDemandResultDataHandler : BaseHandler
{
	public static void requestActivityDemandResultData()
	{
		NetworkManager.send(createRequest(CommandName.ActivityDemandResultData));
	}

	/// <summary>
	/// The screen shows the times left from the check data, so the roll's count is stored there too.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().activityDemandResultData = ActivityDataParser.parseActivityDemandResultData(jsonObject);
		GameData.singleTon().activityDemandCheckData.timesLeft = GameData.singleTon().activityDemandResultData.timesLeft;
		GameData.singleTon().callEvent(tCmd);
	}
}
