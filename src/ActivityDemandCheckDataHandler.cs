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
		JSONObject jSONObject = new JSONObject();
		jSONObject.ParseJson(tJsonData);
		GameData.singleTon().activityDemandCheckData = ActivityDataParser.parseActivityDemandCheckData(jSONObject);
		if (GameData.singleTon().activityDemandCheckData.isInProcess)
		{
			GameData.singleTon().activityDemandResultData = ActivityDataParser.parseActivityDemandResultData(jSONObject);
		}
		GameData.singleTon().callEvent(tCmd);
	}
}
