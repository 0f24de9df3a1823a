/// <summary>
/// Stores each player data reply (1001 to 1006) into GameData, then raises its event.
/// </summary>
public class PlayerDataHandler : BaseHandler
{
	/// <summary>
	/// Stores the parsed reply in the GameData field that matches tCmd, then raises GameData's
	/// event for that same command. A command outside these six cases stores nothing but still
	/// raises its event.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData tData = GameData.singleTon();
		switch (tCmd)
		{
		case CommandName.playerData:
			tData.playerData = PlayerDataParser.parsePlayerData(jsonObject);
			break;
		case CommandName.playerHeroData:
			tData.playerHeroData = PlayerDataParser.parsePlayerHeroData(jsonObject);
			break;
		case CommandName.playerContributionData:
			tData.playerContributionData = PlayerDataParser.parsePlayerContributionData(jsonObject);
			break;
		case CommandName.arrangeData:
			tData.arrangeData = PlayerDataParser.parseArrangeData(jsonObject);
			break;
		case CommandName.playerSkillData:
			tData.playerSkillData = PlayerDataParser.parsePlayerSkillData(jsonObject);
			break;
		case CommandName.playerTaskData:
			tData.playerTaskData = PlayerDataParser.parsePlayerTaskData(jsonObject);
			break;
		}
		// The event is raised after the store, so a listener that reads GameData sees the new
		// value.
		tData.callEvent(tCmd);
	}
}
