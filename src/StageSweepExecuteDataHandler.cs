/*
 * Parses one response twice, as sweep execute data and as sweep check data, and stores both in
 * GameData before raising tCmd's event.
 */
using UnityEngine;

public class StageSweepExecuteDataHandler : BaseHandler
{
	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().stageSweepExecuteData = StageDataParser.parseStageSweepExecuteData(jsonObject);
		GameData.singleTon().stageSweepCheckData = StageDataParser.parseStageSweepCheckData(jsonObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
