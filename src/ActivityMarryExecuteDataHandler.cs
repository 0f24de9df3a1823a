using System.Collections.Generic;

public class ActivityMarryExecuteDataHandler : BaseHandler
{
	/// <summary>
	/// Offers the player's skills of those ids; isAll is the pick of the special card.
	/// </summary>
	public static void requestActivityMarryExecuteData(List<long> pSkillIds, bool pIsDouble, bool pIsAll)
	{
		JSONObject tRequest = createRequest(CommandName.ActivityMarryExecuteData);
		JSONObject tSkills = new JSONObject(JSONObject.Type.ARRAY);
		// With no skill added, the JSON kind would stay unset and print nothing.
		tSkills.jsonData.SetJsonType(JsonType.Array);
		foreach (long tId in pSkillIds)
		{
			tSkills.Add(new JSONObject(tId));
		}
		tRequest.AddField("skills", tSkills);
		tRequest.AddField("isDouble", pIsDouble);
		tRequest.AddField("isAll", pIsAll);
		NetworkManager.send(tRequest);
	}

	public override void handleJson(int tCmd, string tJsonData)
	{
		JSONObject jsonObject = new JSONObject();
		jsonObject.ParseJson(tJsonData);
		GameData.singleTon().activityMarryExecuteData = ActivityDataParser.parseActivityMarryExecuteData(jsonObject);
		GameData.singleTon().callEvent(tCmd);
	}
}
