public class ActivityDemandExecuteDataHandler : BaseHandler
{
	public static void requestActivityDemandExecuteData()
	{
		NetworkManager.send(createRequest(CommandName.ActivityDemandExecuteData));
	}

	/// <summary>
	/// The screen shows the times left from the check data, so the reply's count is stored there too.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().activityDemandExecuteData = ActivityDataParser.parseActivityDemandExecuteData(jsonObject);
		GameData.singleTon().activityDemandCheckData.timesLeft = GameData.singleTon().activityDemandExecuteData.timesLeft;
		GameData.singleTon().callEvent(tCmd);
	}
}
