public class ActivityDeclareWarCheckDataHandler : BaseHandler
{
	public static void requestActivityDeclareWarCheckData()
	{
		NetworkManager.send(createRequest(CommandName.ActivityDeclareWarCheckData));
	}

	/// <summary>
	/// Stores the state and sets the hub's flag when a war can be declared, then raises the event.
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
		ActivityDeclareWarCheckData tData = ActivityDataParser.parseActivityDeclareWarCheckData(pJson);
		GameData.singleTon().activityDeclareWarCheckData = tData;
		GameData.singleTon().hasWarToDeclare = tData.state == 1103;
	}
}
