using UnityEngine;

public class StageSweepCheckDataHandler : BaseHandler
{
	/// <summary>
	/// The check result is stored before callEvent, so listeners see it.
	/// </summary>
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jSONObject = new JSONObject();
		jSONObject.ParseJson(tJsonData);
		GameData.singleTon().stageSweepCheckData = StageDataParser.parseStageSweepCheckData(jSONObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
