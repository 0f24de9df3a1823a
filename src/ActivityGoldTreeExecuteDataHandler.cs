public class ActivityGoldTreeExecuteDataHandler : BaseHandler
{
	public static void requestActivityGoldTreeExecuteData()
	{
		NetworkManager.send(createRequest(CommandName.ActivityGoldTreeExecuteData));
	}

	/// <summary>
	/// The shake reply carries the check fields too, so the check data is refreshed with it.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jSONObject = new JSONObject();
		jSONObject.ParseJson(tJsonData);
		GameData.singleTon().activityGoldTreeExecuteData = ActivityDataParser.parseActivityGoldTreeExecuteData(jSONObject);
		ActivityGoldTreeCheckDataHandler.storeCheck(jSONObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
