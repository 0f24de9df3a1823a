public class ActivityCookCheckDataHandler : BaseHandler
{
	public static void requestActivityCookCheckData()
	{
		NetworkManager.send(createRequest(CommandName.ActivityCookCheckData));
	}

	/// <summary>
	/// Stores the wines and sets the hub's flag when there are any, then raises the event.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		storeCheck(jsonObject);
		GameData.singleTon().callEvent(tCmd);
	}

	public static void storeCheck(JSONObject pJson)
	{
		ActivityCookCheckData tData = new ActivityCookCheckData();
		tData.wines = ActivityDataParser.parseWines(pJson);
		GameData.singleTon().activityCookCheckData = tData;
		GameData.singleTon().hasMoreWine = tData.wines.Count > 0;
	}
}
