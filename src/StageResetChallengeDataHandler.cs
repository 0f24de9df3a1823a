/*
 * Raises tCmd's event without reading or storing the response body.
 */
using UnityEngine;

public class StageResetChallengeDataHandler : BaseHandler
{
	public override void handleJson(int tCmd, string tJsonData)
	{
		GameData.singleTon().callEvent(tCmd);
	}
}
