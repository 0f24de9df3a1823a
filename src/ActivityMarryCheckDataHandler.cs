public class ActivityMarryCheckDataHandler : BaseHandler
{
	public static void requestActivityMarryCheckData()
	{
		NetworkManager.send(createRequest(CommandName.ActivityMarryCheckData));
	}

	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jSONObject = new JSONObject();
		jSONObject.ParseJson(tJsonData);
		GameData.singleTon().activityMarryCheckData = ActivityDataParser.parseActivityMarryCheckData(jSONObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
