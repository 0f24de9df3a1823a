/// <summary>
/// Asks the server for one part of the player's data (1001 to 1006).
/// </summary>
public class PlayerDataRequester
{
	public static void requestPlayerDataByCommand(int pCmd)
	{
		NetworkManager.send(BaseHandler.createRequest(pCmd));
	}
}
