// Stand-in for the game's server (not here): listens on a loopback port, reads the game's request
// frames ("Game", length, headerId, commandId, dataLength, gzip JSON), and answers each from one
// player's state and the request, in plain JSON frames. Rules: shared/DESIGN.md section 4.
using System.Buffers.Binary;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;

public class GameServer
{
	private readonly TcpListener listener;
	public Random random = new Random();
	private static readonly JsonArray heroConfig = config("Hero"), expConfig = config("Exp"), skillConfig = config("Skill");
	public readonly int port;

	// The player's state.
	public long gold = 50000;
	public int playerLevel = 12;
	public long skillSpoint = 300;
	public long contribution = 1200;
	public JsonArray heroes = (JsonArray)JsonNode.Parse("[{\"heroId\":1,\"heroFinalName\":\"Swordsman\",\"heroLevel\":3,\"exp\":40},{\"heroId\":2,\"heroFinalName\":\"Archer\",\"heroLevel\":5,\"exp\":10},{\"heroId\":3,\"heroFinalName\":\"Lancer\",\"heroLevel\":1,\"exp\":0}]");
	public int[] arrange = { 1, 2, 3 };
	public JsonArray skills = (JsonArray)JsonNode.Parse("[{\"id\":101,\"skillID\":1,\"skillLevel\":2},{\"id\":102,\"skillID\":2,\"skillLevel\":1},{\"id\":103,\"skillID\":1,\"skillLevel\":3}]");
	public JsonArray tasks = (JsonArray)JsonNode.Parse("[{\"taskId\":1,\"name\":\"Win three battles\",\"showType\":0,\"isNew\":true},{\"taskId\":2,\"name\":\"Log in today\",\"showType\":0,\"isNew\":false},{\"taskId\":3,\"name\":\"Clear stage 5\",\"showType\":1,\"isNew\":false}]");
	public int treeTotal = 5, treeUsed, treeCost = 1000, treeDays = 3;
	public int warState = 1103;
	public JsonArray wines = (JsonArray)JsonNode.Parse("[{\"wineLevel\":1,\"exp\":30},{\"wineLevel\":1,\"exp\":30},{\"wineLevel\":1,\"exp\":30},{\"wineLevel\":2,\"exp\":120}]");
	public int demandTimes = 3, nextVipLevel = 2, nextTotalTimes = 5, demandGoldCost = 200, freeTimesLeft, multiple, bingoNumber;
	public bool inProcess;
	public int marryTimes = 3, nextVIP = 3, nextVipTimes = 5, allCost = 500, doubleCost = 50;

	public GameServer(int port = 0)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		this.port = ((IPEndPoint)listener.LocalEndpoint).Port;
		new Thread(() =>
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				new Thread(() => serve(client.GetStream())) { IsBackground = true }.Start();
			}
		}) { IsBackground = true }.Start();
	}

	public static void Main(string[] args)
	{
		GameServer server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 0);
		Console.WriteLine("GameServer listening on 127.0.0.1:" + server.port);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>
	/// Answers each request frame until the client goes or sends a frame that is not the game's.
	/// </summary>
	private void serve(NetworkStream stream)
	{
		try
		{
			byte[] head = new byte[24];
			while (true)
			{
				stream.ReadExactly(head);
				int dataLength = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(20));
				if (Encoding.ASCII.GetString(head, 0, 4) != "Game" || dataLength < 0 || BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(4)) != dataLength + 16)
				{
					break;
				}
				byte[] data = new byte[dataLength];
				stream.ReadExactly(data);
				JsonObject request = (JsonObject)JsonNode.Parse(new GZipStream(new MemoryStream(data), CompressionMode.Decompress));
				List<JsonObject> replies;
				lock (this)
				{
					replies = answer(request);
				}
				foreach (JsonObject reply in replies)
				{
					byte[] body = Encoding.UTF8.GetBytes(reply.ToJsonString());
					byte[] frame = new byte[24 + body.Length];
					Encoding.ASCII.GetBytes("Game").CopyTo(frame, 0);
					BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), body.Length + 16);
					BinaryPrimitives.WriteInt64BigEndian(frame.AsSpan(8), 1);
					BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(16), (int)reply["cmd"]);
					BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(20), body.Length);
					body.CopyTo(frame, 24);
					stream.Write(frame);
				}
			}
		}
		catch (Exception e) when (e is IOException || e is EndOfStreamException || e is System.Text.Json.JsonException || e is InvalidDataException)
		{
		}
		stream.Close();
	}

	/// <summary>
	/// The game's config of that name, as the game ships it beside the program.
	/// </summary>
	private static JsonArray config(string name)
	{
		return (JsonArray)JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Config", name + ".json")));
	}

	private JsonObject demandResult(int cmd)
	{
		return reply(cmd, ("freeTimesLeft", freeTimesLeft), ("goldCost", demandGoldCost), ("multiple", multiple), ("bingoNumber", bingoNumber), ("gainedContribution", 100 * bingoNumber), ("timesLeft", demandTimes));
	}

	/// <summary>
	/// Feeds the hero up to mode wines of that level; he levels up while his exp passes the config's
	/// exp for his level.
	/// </summary>
	private void feed(int heroId, int wineLevel, int mode)
	{
		JsonNode hero = heroes.FirstOrDefault(h => (int)h["heroId"] == heroId);
		if (hero == null)
		{
			return;
		}
		int expID = (int)heroConfig.First(h => (int)h["heroId"] == heroId)["expID"];
		foreach (JsonNode wine in wines.Where(w => (int)w["wineLevel"] == wineLevel).Take(mode).ToList())
		{
			wines.Remove(wine);
			hero["exp"] = (int)hero["exp"] + (int)wine["exp"];
		}
		while (true)
		{
			JsonNode need = expConfig.FirstOrDefault(e => (int)e["expID"] == expID && (int)e["level"] == (int)hero["heroLevel"]);
			if (need == null || (int)hero["exp"] < (int)need["exp"])
			{
				break;
			}
			hero["exp"] = (int)hero["exp"] - (int)need["exp"];
			hero["heroLevel"] = (int)hero["heroLevel"] + 1;
		}
	}

	/// <summary>
	/// A guess: uses a time, takes the offered skills, charges for doubling and for card 2, and pays
	/// their recycle SP x2 (x4 doubled) when right, as card 2 always is.
	/// </summary>
	private JsonObject guess(JsonObject request)
	{
		List<JsonNode> offered = skills.Where(s => request["skills"].AsArray().Any(id => (long)id == (long)s["id"])).ToList();
		bool isDouble = (bool)request["isDouble"], isAll = (bool)request["isAll"];
		bool isRight = isAll || random.Next(0, 2) == 1;
		int sp = offered.Sum(s => (int)skillConfig.First(c => (int)c["skillID"] == (int)s["skillID"])["grades"].AsArray().First(g => (int)g["grade"] == (int)s["skillLevel"])["recycleSP"]) * (isDouble ? 4 : 2);
		marryTimes--;
		offered.ForEach(s => skills.Remove(s));
		gold -= (isDouble ? doubleCost * offered.Count : 0) + (isAll ? allCost : 0);
		skillSpoint += isRight ? sp : 0;
		return reply(3011, ("isRight", isRight), ("gainedSP", isRight ? sp : 0));
	}

	private static JsonObject reply(int cmd, params (string key, JsonNode value)[] fields)
	{
		JsonObject o = new JsonObject { ["cmd"] = cmd };
		foreach ((string key, JsonNode value) in fields)
		{
			o[key] = value;
		}
		return o;
	}

	private JsonObject treeCheck(int cmd)
	{
		return reply(cmd, ("currentGold", gold), ("totalCount", treeTotal), ("currentCount", treeUsed), ("cost", treeCost), ("dayLeft", treeDays));
	}

	/// <summary>
	/// The replies to one request, from the player's state, which it may change; gold or SP changes
	/// are followed by a 1001 reply.
	/// </summary>
	private List<JsonObject> answer(JsonObject request)
	{
		int cmd = (int)request["cmd"];
		List<JsonObject> replies = new List<JsonObject>();
		switch (cmd)
		{
		case 1001:
			replies.Add(reply(cmd, ("gold", gold), ("playerLevel", playerLevel), ("skillSpoint", skillSpoint)));
			break;
		case 1002:
			replies.Add(reply(cmd, ("heroes", heroes.DeepClone())));
			break;
		case 1003:
			replies.Add(reply(cmd, ("currentContribution", contribution)));
			break;
		case 1004:
			replies.Add(reply(cmd, ("heroes", new JsonArray(arrange.Select(id => (JsonNode)id).ToArray()))));
			break;
		case 1005:
			replies.Add(reply(cmd, ("skills", skills.DeepClone())));
			break;
		case 1006:
			replies.Add(reply(cmd, ("tasks", tasks.DeepClone())));
			break;
		case 3001:
			replies.Add(treeCheck(cmd));
			break;
		case 3002:
			long rewardGold = 0;
			if (treeUsed < treeTotal)
			{
				treeUsed++;
				rewardGold = treeCost * random.Next(1, 4);
				gold += rewardGold - treeCost;
			}
			JsonObject shaken = treeCheck(cmd);
			shaken["rewardGold"] = rewardGold;
			replies.Add(shaken);
			if (rewardGold > 0)
			{
				replies.AddRange(answer(new JsonObject { ["cmd"] = 1001 }));
			}
			break;
		case 3003:
		case 3004:
			if (cmd == 3004 && warState == 1103)
			{
				warState = 1102;
			}
			replies.Add(reply(cmd, ("state", warState)));
			break;
		case 3005:
		case 3006:
			if (cmd == 3006)
			{
				feed((int)request["heroId"], (int)request["wineLevel"], (int)request["mode"]);
			}
			replies.Add(reply(cmd, ("wines", wines.DeepClone())));
			if (cmd == 3006)
			{
				replies.AddRange(answer(new JsonObject { ["cmd"] = 1002 }));
			}
			break;
		case 3007:
			JsonObject check = inProcess ? demandResult(cmd) : reply(cmd);
			check["timesLeft"] = demandTimes;
			check["nextVipLevel"] = nextVipLevel;
			check["nextTotalTimes"] = nextTotalTimes;
			check["isInProcess"] = inProcess;
			replies.Add(check);
			break;
		case 3008:
			bool paid = false;
			if (!inProcess && demandTimes > 0)
			{
				(inProcess, demandTimes, freeTimesLeft, bingoNumber) = (true, demandTimes - 1, 1, 0);
			}
			else if (inProcess && freeTimesLeft > 0)
			{
				freeTimesLeft--;
			}
			else if (inProcess)
			{
				gold -= demandGoldCost;
				paid = true;
			}
			else
			{
				(freeTimesLeft, multiple, bingoNumber) = (0, 0, 0);
			}
			if (inProcess)
			{
				bingoNumber = Math.Max(bingoNumber, random.Next(0, 6));
				multiple = random.Next(1, 4);
			}
			replies.Add(demandResult(cmd));
			if (paid)
			{
				replies.AddRange(answer(new JsonObject { ["cmd"] = 1001 }));
			}
			break;
		case 3009:
			int gained = inProcess ? 100 * bingoNumber : 0;
			contribution += gained * multiple;
			inProcess = false;
			replies.Add(reply(cmd, ("gainedContribution", gained), ("multiple", multiple), ("timesLeft", demandTimes)));
			break;
		case 3010:
			replies.Add(reply(cmd, ("times", marryTimes), ("nextVIP", nextVIP), ("nextVipTimes", nextVipTimes), ("allCost", allCost), ("doubleCost", doubleCost)));
			break;
		case 3011:
			if (marryTimes > 0)
			{
				replies.Add(guess(request));
				replies.AddRange(answer(new JsonObject { ["cmd"] = 1005 }));
				replies.AddRange(answer(new JsonObject { ["cmd"] = 1001 }));
			}
			else
			{
				replies.Add(reply(cmd, ("isRight", false), ("gainedSP", 0)));
			}
			break;
		}
		return replies;
	}
}
