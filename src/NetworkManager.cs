/*
 * Connects to the server through a SocketClass on Start, and sets isConnected from the socket's
 * callbacks. Replies reach receiveJSON on the socket's thread and are queued under a lock. Update
 * empties that queue on the main thread, reads each reply's "cmd" and hands the raw text to the
 * handler registered for that command in a static table. The static send goes through the instance
 * stored in Start, so it needs Start to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's link to its server: connects on Start, queues each reply that arrives on the socket's
/// thread, and on the main thread hands it to the handler registered for its "cmd".
/// </summary>
public class NetworkManager : MonoBehaviour, SocketClassListener
{
	public string serverIP;
	public int serverPort;
	/// <summary>
	/// Set by finishConnection and cleared by failedConnection; GameStart waits on it before it
	/// sends any request.
	/// </summary>
	public bool isConnected;

	/// <summary>
	/// The NetworkManager whose Start ran last; send always writes to this one's socket.
	/// </summary>
	private static NetworkManager instance;
	/// <summary>
	/// The six player data commands each get a separate PlayerDataHandler, and that handler
	/// switches on the command it is given. The table is static, so every instance shares it.
	/// </summary>
	private static Dictionary<int, BaseHandler> handlers = new Dictionary<int, BaseHandler>
	{
		{ CommandName.playerData, new PlayerDataHandler() },
		{ CommandName.playerHeroData, new PlayerDataHandler() },
		{ CommandName.playerContributionData, new PlayerDataHandler() },
		{ CommandName.arrangeData, new PlayerDataHandler() },
		{ CommandName.playerSkillData, new PlayerDataHandler() },
		{ CommandName.playerTaskData, new PlayerDataHandler() },
		{ CommandName.StageRewardData, new StageRewardDataHandler() },
		{ CommandName.StageNormalRewardData, new StageNormalRewardDataHandler() },
		{ CommandName.StageAllStarRewardData, new StageAllStarRewardDataHandler() },
		{ CommandName.StageSweepCheckData, new StageSweepCheckDataHandler() },
		{ CommandName.StageSweepExecuteData, new StageSweepExecuteDataHandler() },
		{ CommandName.StageResetSweepData, new StageResetSweepDataHandler() },
		{ CommandName.StageResetChallengeData, new StageResetChallengeDataHandler() },
		{ CommandName.StageTakeRewardData, new StageTakeRewardDataHandler() },
		{ CommandName.ActivityGoldTreeCheckData, new ActivityGoldTreeCheckDataHandler() },
		{ CommandName.ActivityGoldTreeExecuteData, new ActivityGoldTreeExecuteDataHandler() },
		{ CommandName.ActivityDeclareWarCheckData, new ActivityDeclareWarCheckDataHandler() },
		{ CommandName.ActivityDeclareWarExecuteData, new ActivityDeclareWarExecuteDataHandler() },
		{ CommandName.ActivityCookCheckData, new ActivityCookCheckDataHandler() },
		{ CommandName.ActivityCookExecuteData, new ActivityCookExecuteDataHandler() },
		{ CommandName.ActivityDemandCheckData, new ActivityDemandCheckDataHandler() },
		{ CommandName.ActivityDemandResultData, new ActivityDemandResultDataHandler() },
		{ CommandName.ActivityDemandExecuteData, new ActivityDemandExecuteDataHandler() },
		{ CommandName.ActivityMarryCheckData, new ActivityMarryCheckDataHandler() },
		{ CommandName.ActivityMarryExecuteData, new ActivityMarryExecuteDataHandler() },
	};

	private SocketClass socket;
	/// <summary>
	/// Raw reply texts waiting for the next Update; every read and write of the queue happens under
	/// a lock on the queue itself.
	/// </summary>
	private Queue<string> replies = new Queue<string>();

	void Start()
	{
		instance = this;
		socket = new SocketClass(this);
		socket.connect(serverIP, serverPort);
	}

	void Update()
	{
		// Handles every queued reply in the same frame, and returns as soon as the queue is empty.
		while (true)
		{
			string tJson;
			// The lock covers only the check and the dequeue, so parsing and handling run without
			// it and receiveJSON is not held up meanwhile.
			lock (replies)
			{
				if (replies.Count == 0)
				{
					return;
				}
				tJson = replies.Dequeue();
			}
			JSONObject tObject = new JSONObject();
			// This parse only reads cmd; the handler gets the original string and parses it again.
			tObject.ParseJson(tJson);
			int tCmd = tObject.getInt("cmd");
			BaseHandler tHandler;
			// A reply whose cmd has no handler is logged and then dropped.
			if (handlers.TryGetValue(tCmd, out tHandler))
			{
				tHandler.handleJson(tCmd, tJson);
			}
			else
			{
				Debugger.print("no handler for cmd " + tCmd);
			}
		}
	}

	/// <summary>
	/// Sends a request of the running game; its "cmd" names the command.
	/// </summary>
	public static void send(JSONObject pJson)
	{
		instance.socket.sendData(pJson);
	}

	public void finishConnection()
	{
		isConnected = true;
	}

	public void failedConnection()
	{
		isConnected = false;
	}

	/// <summary>
	/// Runs on the socket's thread, so it only queues the text; the handler runs on the next
	/// Update.
	/// </summary>
	public void receiveJSON(string pJson)
	{
		lock (replies)
		{
			replies.Enqueue(pJson);
		}
	}
}
