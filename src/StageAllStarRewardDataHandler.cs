using UnityEngine;

public class StageAllStarRewardDataHandler : BaseHandler
{
	/// <summary>
	/// The parsed data is stored before callEvent, so listeners read the new rewards.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jSONObject = new JSONObject();
		jSONObject.ParseJson(tJsonData);
		GameData.singleTon().stageAllStarRewardData = StageDataParser.parseStageAllStarRewardData(jSONObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
