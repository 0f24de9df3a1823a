using UnityEngine;

public class StageSweepExecuteDataHandler : BaseHandler
{
	/// <summary>
	/// One payload fills two fields, the execute result and the refreshed check state, both before
	/// the event fires.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jSONObject = new JSONObject();
		jSONObject.ParseJson(tJsonData);
		GameData.singleTon().stageSweepExecuteData = StageDataParser.parseStageSweepExecuteData(jSONObject);
		GameData.singleTon().stageSweepCheckData = StageDataParser.parseStageSweepCheckData(jSONObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
