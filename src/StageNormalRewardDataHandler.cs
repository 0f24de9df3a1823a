using UnityEngine;

public class StageNormalRewardDataHandler : BaseHandler
{
	/// <summary>
	/// Rewards are stored before callEvent so that event listeners see current data.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jSONObject = new JSONObject();
		jSONObject.ParseJson(tJsonData);
		GameData.singleTon().stageNormalRewardData = StageDataParser.parseStageNormalRewardData(jSONObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
