/*
 * Parses the response with parseStageRewardData into GameData.stageRewardData before raising
 * tCmd's event, so listeners see it.
 */
using UnityEngine;

public class StageRewardDataHandler : BaseHandler
{
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().stageRewardData = StageDataParser.parseStageRewardData(jsonObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
