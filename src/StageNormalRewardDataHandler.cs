/*
 * Parses the response with StageDataParser.parseStageNormalRewardData into GameData, then raises
 * tCmd's event so listeners read the stored data.
 */
using UnityEngine;

public class StageNormalRewardDataHandler : BaseHandler
{
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().stageNormalRewardData = StageDataParser.parseStageNormalRewardData(jsonObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
