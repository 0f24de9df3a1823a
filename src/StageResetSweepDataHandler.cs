using UnityEngine;

public class StageResetSweepDataHandler : BaseHandler
{
	/// <summary>
	/// Parsed with the sweep-check parser, so it overwrites stageSweepCheckData.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jSONObject = new JSONObject();
		jSONObject.ParseJson(tJsonData);
		GameData.singleTon().stageSweepCheckData = StageDataParser.parseStageSweepCheckData(jSONObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
