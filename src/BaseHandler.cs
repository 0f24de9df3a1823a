/// <summary>
/// Handles one server reply: parses tJsonData into GameData, then raises the event of tCmd.
/// </summary>
public abstract class BaseHandler
{
	public abstract void handleJson(int tCmd, string tJsonData);

	/// <summary>
	/// A request of that command, for the handlers' request methods to fill and send.
	/// </summary>
	public static JSONObject createRequest(int pCmd)
	{
		JSONObject tRequest = new JSONObject(JSONObject.Type.OBJECT);
		tRequest.AddField("cmd", pCmd);
		return tRequest;
	}
}
