public class ActivityDemandCheckDataHandler : BaseHandler
{
	public static void requestActivityDemandCheckData()
	{
		NetworkManager.send(createRequest(CommandName.ActivityDemandCheckData));
	}

	/// <summary>
	/// While a round is in process the check carries its result too, which the screen resumes from.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().activityDemandCheckData = ActivityDataParser.parseActivityDemandCheckData(jsonObject);
		if (GameData.singleTon().activityDemandCheckData.isInProcess)
		{
			GameData.singleTon().activityDemandResultData = ActivityDataParser.parseActivityDemandResultData(jsonObject);
		}
		GameData.singleTon().callEvent(tCmd);
	}
}
