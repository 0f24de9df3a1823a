/// <summary>
/// Stores each player data reply (1001 to 1006) into GameData, then raises its event.
/// </summary>
public class PlayerDataHandler : BaseHandler
{
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jSONObject = new JSONObject();
		jSONObject.ParseJson(tJsonData);
		GameData tData = GameData.singleTon();
		switch (tCmd)
		{
		case CommandName.playerData:
			tData.playerData = PlayerDataParser.parsePlayerData(jSONObject);
			break;
		case CommandName.playerHeroData:
			tData.playerHeroData = PlayerDataParser.parsePlayerHeroData(jSONObject);
			break;
		case CommandName.playerContributionData:
			tData.playerContributionData = PlayerDataParser.parsePlayerContributionData(jSONObject);
			break;
		case CommandName.arrangeData:
			tData.arrangeData = PlayerDataParser.parseArrangeData(jSONObject);
			break;
		case CommandName.playerSkillData:
			tData.playerSkillData = PlayerDataParser.parsePlayerSkillData(jSONObject);
			break;
		case CommandName.playerTaskData:
			tData.playerTaskData = PlayerDataParser.parsePlayerTaskData(jSONObject);
			break;
		}
		tData.callEvent(tCmd);
	}
}
