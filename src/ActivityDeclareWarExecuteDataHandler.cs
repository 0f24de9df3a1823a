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
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().activityDeclareWarExecuteData = ActivityDataParser.parseActivityDeclareWarExecuteData(jsonObject);
		ActivityDeclareWarCheckDataHandler.storeCheck(jsonObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
