/*
 * Parses the response as sweep check data into GameData.stageSweepCheckData, then raises tCmd's
 * event for listeners.
 */
using UnityEngine;

public class StageSweepCheckDataHandler : BaseHandler
{
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().stageSweepCheckData = StageDataParser.parseStageSweepCheckData(jsonObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
