using UnityEngine;

public class StageRewardDataHandler : BaseHandler
{
	/// <summary>
	/// Stores the stage reward before raising the event, so listeners read it.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jSONObject = new JSONObject();
		jSONObject.ParseJson(tJsonData);
		GameData.singleTon().stageRewardData = StageDataParser.parseStageRewardData(jSONObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
