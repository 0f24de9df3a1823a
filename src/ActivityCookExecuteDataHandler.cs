public class ActivityCookExecuteDataHandler : BaseHandler
{
	public static void requestActivityCookExecuteData(int pHeroId, int pWineLevel, int pMode)
	{
		JSONObject tRequest = createRequest(CommandName.ActivityCookExecuteData);
		tRequest.AddField("heroId", pHeroId);
		tRequest.AddField("wineLevel", pWineLevel);
		tRequest.AddField("mode", pMode);
		NetworkManager.send(tRequest);
	}

	/// <summary>
	/// The screen reloads its list from the check data, so the wines left are stored there too.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		ActivityCookExecuteData tData = new ActivityCookExecuteData();
		tData.wines = ActivityDataParser.parseWines(jsonObject);
		GameData.singleTon().activityCookExecuteData = tData;
		ActivityCookCheckDataHandler.storeCheck(jsonObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
