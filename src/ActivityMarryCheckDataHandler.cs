/// <summary>
/// Sends the marry check request and, on its reply, stores the parsed check data in GameData, then
/// raises that command's event.
/// </summary>
public class ActivityMarryCheckDataHandler : BaseHandler
{
	public static void requestActivityMarryCheckData()
	{
		NetworkManager.send(createRequest(CommandName.ActivityMarryCheckData));
	}

	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().activityMarryCheckData = ActivityDataParser.parseActivityMarryCheckData(jsonObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
