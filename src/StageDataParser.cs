/// <summary>
/// Reads the stage replies into their data classes.
/// </summary>
public class StageDataParser
{
	/// <summary>
	/// Gold and exp are read as long; the ids, stars and counts are read as int.
	/// </summary>
	public static StageRewardData parseStageRewardData(JSONObject pJson)
	{
		StageRewardData tData = new StageRewardData();
		tData.stageID = pJson.getInt("stageID");
		tData.star = pJson.getInt("star");
		tData.gold = pJson.getLong("gold");
		tData.exp = pJson.getLong("exp");
		return tData;
	}

	public static StageNormalRewardData parseStageNormalRewardData(JSONObject pJson)
	{
		StageNormalRewardData tData = new StageNormalRewardData();
		tData.stageID = pJson.getInt("stageID");
		tData.gold = pJson.getLong("gold");
		tData.exp = pJson.getLong("exp");
		return tData;
	}

	/// <summary>
	/// This reward is keyed by chapterID rather than stageID, and it carries diamond in place of
	/// exp.
	/// </summary>
	public static StageAllStarRewardData parseStageAllStarRewardData(JSONObject pJson)
	{
		StageAllStarRewardData tData = new StageAllStarRewardData();
		tData.chapterID = pJson.getInt("chapterID");
		tData.gold = pJson.getLong("gold");
		tData.diamond = pJson.getLong("diamond");
		return tData;
	}

	/// <summary>
	/// Reads the stage's sweep count and the cost of a reset before a sweep.
	/// </summary>
	public static StageSweepCheckData parseStageSweepCheckData(JSONObject pJson)
	{
		StageSweepCheckData tData = new StageSweepCheckData();
		tData.stageID = pJson.getInt("stageID");
		tData.sweepTimes = pJson.getInt("sweepTimes");
		tData.resetCost = pJson.getInt("resetCost");
		return tData;
	}

	/// <summary>
	/// Carries the sweep's gold and exp together with the updated sweepTimes and resetCost, the
	/// same counts the check reply gives.
	/// </summary>
	public static StageSweepExecuteData parseStageSweepExecuteData(JSONObject pJson)
	{
		StageSweepExecuteData tData = new StageSweepExecuteData();
		tData.stageID = pJson.getInt("stageID");
		tData.gold = pJson.getLong("gold");
		tData.exp = pJson.getLong("exp");
		tData.sweepTimes = pJson.getInt("sweepTimes");
		tData.resetCost = pJson.getInt("resetCost");
		return tData;
	}
}
