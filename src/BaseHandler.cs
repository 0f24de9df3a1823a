/// <summary>
/// Handles one server reply: parses tJsonData into GameData, then raises the event of tCmd.
/// </summary>
public abstract class BaseHandler
{
	public abstract void handleJson(int tCmd, string tJsonData);
}
