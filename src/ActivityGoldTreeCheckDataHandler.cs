public class ActivityGoldTreeCheckDataHandler : BaseHandler
{
	public static void requestActivityGoldTreeCheckData()
	{
		NetworkManager.send(createRequest(CommandName.ActivityGoldTreeCheckData));
	}

	/// <summary>
	/// Stores the check and sets the hub's flag for shakes left, then raises the event.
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
		ActivityGoldTreeCheckData tData = ActivityDataParser.parseActivityGoldTreeCheckData(pJson);
		GameData.singleTon().activityGoldTreeCheckData = tData;
		GameData.singleTon().hasShakeTime = tData.totalCount - tData.currentCount > 0;
	}
}
