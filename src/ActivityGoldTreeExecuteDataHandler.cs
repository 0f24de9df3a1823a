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
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().activityGoldTreeExecuteData = ActivityDataParser.parseActivityGoldTreeExecuteData(jsonObject);
		ActivityGoldTreeCheckDataHandler.storeCheck(jsonObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
