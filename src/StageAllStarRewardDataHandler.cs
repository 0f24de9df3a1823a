/*
 * Parses the response with StageDataParser.parseStageAllStarRewardData into GameData, then raises
 * tCmd's event so listeners read the stored data.
 */
using UnityEngine;

public class StageAllStarRewardDataHandler : BaseHandler
{
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().stageAllStarRewardData = StageDataParser.parseStageAllStarRewardData(jsonObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
