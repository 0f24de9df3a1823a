public class ActivityDeclareWarExecuteDataHandler : BaseHandler
{
	public static void requestActivityDeclareWarExecuteData()
	{
		NetworkManager.send(createRequest(CommandName.ActivityDeclareWarExecuteData));
	}

	/// <summary>
	/// The screen reads the check data after declaring, so the new state is stored there too.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jSONObject = new JSONObject();
		jSONObject.ParseJson(tJsonData);
		GameData.singleTon().activityDeclareWarExecuteData = ActivityDataParser.parseActivityDeclareWarExecuteData(jSONObject);
		ActivityDeclareWarCheckDataHandler.storeCheck(jSONObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
