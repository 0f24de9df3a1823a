/*
 * Static readers, one for each kind of reply, each copying named fields of an already parsed
 * JSONObject into a new data object and returning it; the reply handlers call them and store the
 * result in GameData. No reader keeps state between calls, so one reply can be read by more than
 * one of them. The gold tree, declare war and cook execute handlers do this to refresh their check
 * data from the same reply.
 */
using System.Collections.Generic;

/// <summary>
/// Reads the event replies into their data classes.
/// </summary>
public class ActivityDataParser
{
	/// <summary>
	/// currentGold is read with getLong and the counts with getInt;
	/// ActivityGoldTreeCheckDataHandler.storeCheck sets hasShakeTime when totalCount minus
	/// currentCount is above zero, e.g. 5 and 3 leave 2, so the badge is set.
	/// </summary>
	public static ActivityGoldTreeCheckData parseActivityGoldTreeCheckData(JSONObject pJson)
	{
		ActivityGoldTreeCheckData tData = new ActivityGoldTreeCheckData();
		tData.currentGold = pJson.getLong("currentGold");
		tData.totalCount = pJson.getInt("totalCount");
		tData.currentCount = pJson.getInt("currentCount");
		tData.cost = pJson.getInt("cost");
		tData.dayLeft = pJson.getInt("dayLeft");
		return tData;
	}

	/// <summary>
	/// Reads only rewardGold; the execute handler reads the same reply's check fields through
	/// parseActivityGoldTreeCheckData.
	/// </summary>
	public static ActivityGoldTreeExecuteData parseActivityGoldTreeExecuteData(JSONObject pJson)
	{
		ActivityGoldTreeExecuteData tData = new ActivityGoldTreeExecuteData();
		tData.rewardGold = pJson.getLong("rewardGold");
		return tData;
	}

	/// <summary>
	/// This reader and the next take the same "state" field, so the execute handler can feed one
	/// reply to both and keep the check state current.
	/// </summary>
	public static ActivityDeclareWarCheckData parseActivityDeclareWarCheckData(JSONObject pJson)
	{
		ActivityDeclareWarCheckData tData = new ActivityDeclareWarCheckData();
		tData.state = pJson.getInt("state");
		return tData;
	}

	public static ActivityDeclareWarExecuteData parseActivityDeclareWarExecuteData(JSONObject pJson)
	{
		ActivityDeclareWarExecuteData tData = new ActivityDeclareWarExecuteData();
		tData.state = pJson.getInt("state");
		return tData;
	}

	/// <summary>
	/// Builds one WineData per entry of the "wines" array, in reply order; an empty array gives an
	/// empty list, which leaves hasMoreWine false.
	/// </summary>
	public static List<WineData> parseWines(JSONObject pJson)
	{
		List<WineData> tWines = new List<WineData>();
		foreach (JSONObject tItem in pJson.GetField("wines").list)
		{
			WineData tWine = new WineData();
			tWine.wineLevel = tItem.getInt("wineLevel");
			tWine.exp = tItem.getInt("exp");
			tWines.Add(tWine);
		}
		return tWines;
	}

	/// <summary>
	/// isInProcess is a JSON boolean read through .b; when it is true the check handler also reads
	/// this reply with parseActivityDemandResultData.
	/// </summary>
	public static ActivityDemandCheckData parseActivityDemandCheckData(JSONObject pJson)
	{
		ActivityDemandCheckData tData = new ActivityDemandCheckData();
		tData.timesLeft = pJson.getInt("timesLeft");
		tData.nextVipLevel = pJson.getInt("nextVipLevel");
		tData.nextTotalTimes = pJson.getInt("nextTotalTimes");
		tData.isInProcess = pJson.GetField("isInProcess").b;
		return tData;
	}

	/// <summary>
	/// Serves both the roll reply and an in-process check reply, so these fields must sit at the
	/// top level of either.
	/// </summary>
	public static ActivityDemandResultData parseActivityDemandResultData(JSONObject pJson)
	{
		ActivityDemandResultData tData = new ActivityDemandResultData();
		tData.freeTimesLeft = pJson.getInt("freeTimesLeft");
		tData.goldCost = pJson.getInt("goldCost");
		tData.multiple = pJson.getInt("multiple");
		tData.bingoNumber = pJson.getInt("bingoNumber");
		tData.gainedContribution = pJson.getInt("gainedContribution");
		tData.timesLeft = pJson.getInt("timesLeft");
		return tData;
	}

	public static ActivityDemandExecuteData parseActivityDemandExecuteData(JSONObject pJson)
	{
		ActivityDemandExecuteData tData = new ActivityDemandExecuteData();
		tData.gainedContribution = pJson.getInt("gainedContribution");
		tData.multiple = pJson.getInt("multiple");
		tData.timesLeft = pJson.getInt("timesLeft");
		return tData;
	}

	public static ActivityMarryCheckData parseActivityMarryCheckData(JSONObject pJson)
	{
		ActivityMarryCheckData tData = new ActivityMarryCheckData();
		tData.times = pJson.getInt("times");
		tData.nextVIP = pJson.getInt("nextVIP");
		tData.nextVipTimes = pJson.getInt("nextVipTimes");
		tData.allCost = pJson.getInt("allCost");
		tData.doubleCost = pJson.getInt("doubleCost");
		return tData;
	}

	/// <summary>
	/// isRight is a JSON boolean read through .b, and gainedSP is an integer.
	/// </summary>
	public static ActivityMarryExecuteData parseActivityMarryExecuteData(JSONObject pJson)
	{
		ActivityMarryExecuteData tData = new ActivityMarryExecuteData();
		tData.isRight = pJson.GetField("isRight").b;
		tData.gainedSP = pJson.getInt("gainedSP");
		return tData;
	}
}
