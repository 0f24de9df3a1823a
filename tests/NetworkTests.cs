/*
 * Tests the client's network layer against a Peer that plays the server on a loopback port. It
 * covers SocketClass framing, reassembly and reconnection after failures, JSONObject parsing and
 * printing, and NetworkManager routing stage replies into GameData and registered events. The
 * Listener queues replies in a BlockingCollection and keeps its flags volatile, since they may be
 * set off the test thread.
 */
using System.Collections.Concurrent;
using UnityEngine;

public class NetworkTests
{
	class Listener : SocketClassListener
	{
		public readonly BlockingCollection<string> replies = new BlockingCollection<string>();
		public volatile bool connected, failed;
		public void finishConnection() { connected = true; }
		public void failedConnection() { failed = true; }
		public void receiveJSON(string json) { replies.Add(json); }
	}

	string next(Listener l)
	{
		// Waits up to 5 s for a reply and fails the test if none comes.
		Assert.True(l.replies.TryTake(out string json, 5000));
		return json;
	}

	[Fact]
	public void SocketClassFramesRequestsAndReassemblesReplies()
	{
		Peer peer = new Peer();
		Listener listener = new Listener();
		SocketClass socket = new SocketClass(listener);
		socket.connect("127.0.0.1", peer.port);
		peer.accept();
		Peer.run(() => listener.connected);

		JSONObject request = new JSONObject(JSONObject.Type.OBJECT);
		request.AddField("cmd", 3006);
		request.AddField("heroId", 12);
		socket.sendData(request);
		var sent = peer.read();
		// The length field counts the 16 header bytes after it (8-byte header id, 4-byte command,
		// 4-byte data length) plus the data, the same rule GameServer checks.
		Assert.Equal((sent.dataLength + 16, 1000L, 3006, "{\"cmd\":3006,\"heroId\":12}"), (sent.length, sent.headerId, sent.cmd, sent.json));

		string first = "{\"cmd\":2001,\"stageID\":3,\"text\":\"" + new string('x', 1500) + "\"}";
		byte[] split = Peer.frame(first);
		// The frame arrives in pieces of 10 bytes, 690 bytes and the rest, 50 ms apart, yet it is
		// handed on as one reply.
		foreach (var part in new[] { split[..10], split[10..700], split[700..] })
		{
			peer.stream.Write(part);
			Thread.Sleep(50);
		}
		Assert.Equal(first, next(listener));

		// Two frames sent in one write come out as two replies, in order.
		peer.stream.Write(Peer.frame("{\"cmd\":2007}").Concat(Peer.frame("{\"cmd\":2008}")).ToArray());
		Assert.Equal("{\"cmd\":2007}", next(listener));
		Assert.Equal("{\"cmd\":2008}", next(listener));
		Assert.False(listener.failed);

		// A frame built with 8 as the extra argument makes the client report a failed connection.
		peer.stream.Write(Peer.frame("{\"cmd\":2002,\"stageID\":1}", 8));
		Peer.run(() => listener.failed);
		socket.close();
		peer.close();

		Peer again = null;
		// Connects the same SocketClass to a new Peer, clearing both flags first. It then sends
		// one request so the new link is known to carry data.
		Action reconnect = () =>
		{
			again = new Peer();
			listener.connected = listener.failed = false;
			socket.connect("127.0.0.1", again.port);
			Peer.run(() => listener.connected);
			again.accept();
			socket.sendData(request);
			again.read();
		};
		reconnect();
		// Sends one whole frame followed by only the first 10 bytes of another; the whole one is
		// still delivered.
		again.stream.Write(Peer.frame("{\"cmd\":2007}").Concat(Peer.frame("{\"cmd\":2008}")[..10]).ToArray());
		Assert.Equal("{\"cmd\":2007}", next(listener));
		// Linger on with a 0 s timeout makes Close reset the connection instead of closing it
		// gracefully, and the client reports that as a failure.
		again.stream.Socket.LingerState = new System.Net.Sockets.LingerOption(true, 0);
		again.stream.Socket.Close();
		Peer.run(() => listener.failed);
		socket.close();
		reconnect();
		// After reconnecting, a new frame comes through whole, with nothing left over from the old
		// connection's half frame.
		again.send("{\"cmd\":2008}");
		Assert.Equal("{\"cmd\":2008}", next(listener));
		socket.close();
		int port = again.port;
		again.close();

		Listener refused = new Listener();
		// The port was just closed, so the connect is refused: failure is reported and connection
		// never is.
		new SocketClass(refused).connect("127.0.0.1", port);
		Peer.run(() => refused.failed);
		Assert.False(refused.connected);
	}

	[Fact]
	public void JSONObjectParsesBuildsAndPrints()
	{
		JSONObject json = new JSONObject();
		// 5000000000 does not fit in an int, so it is read with getLong.
		json.ParseJson("{\"cmd\":2001,\"big\":5000000000,\"rate\":1.5,\"name\":\"Lu\",\"list\":[1,2]}");
		Assert.Equal(2001, json.getInt("cmd"));
		Assert.Equal(2001L, json.getLong("cmd"));
		Assert.Equal(2001f, json.getFloat("cmd"));
		Assert.Equal(5000000000L, json.getLong("big"));
		Assert.Equal(1.5f, json.getFloat("rate"));
		Assert.Equal("Lu", json.getStr("name"));
		Assert.Equal(2, json.GetField("list").list.Count);
		// A missing field gives 0 from getInt and null from getStr.
		Assert.Equal(0, json.getInt("missing"));
		Assert.Null(json.getStr("missing"));

		JSONObject built = new JSONObject(JSONObject.Type.OBJECT);
		JSONObject skills = new JSONObject(JSONObject.Type.ARRAY);
		skills.Add(new JSONObject(7L));
		built.AddField("cmd", 3011);
		built.AddField("skills", skills);
		built.AddField("isDouble", true);
		// print keeps fields in the order they were added and writes no spaces.
		Assert.Equal("{\"cmd\":3011,\"skills\":[7],\"isDouble\":true}", built.print());
	}

	[Fact]
	public void StageRepliesLandInGameDataAndReachListeners()
	{
		Peer peer = new Peer();
		NetworkManager network = new GameObject("network").AddComponent<NetworkManager>();
		network.serverIP = "127.0.0.1";
		network.serverPort = peer.port;
		MonoBehaviour.step(0);
		peer.accept();
		Peer.run(() => network.isConnected);

		GameData data = GameData.singleTon();
		int[] calls = new int[9];
		int sweepTimesAfterExecute = -1;
		EventWithNoArgs[] listeners = new EventWithNoArgs[9];
		for (int i = 1; i <= 8; i++)
		{
			int index = i;
			listeners[i] = () => calls[index]++;
			data.registerEvent(2000 + i, listeners[i]);
		}
		// The 2005 reply carries sweepTimes 4, and this listener sees 4 in stageSweepCheckData
		// rather than the 5 from 2004. So the execute reply's count is in the check data by the
		// time its event fires.
		EventWithNoArgs readCheck = () => sweepTimesAfterExecute = data.stageSweepCheckData.sweepTimes;
		data.registerEvent(CommandName.StageSweepExecuteData, readCheck);

		JSONObject request = new JSONObject(JSONObject.Type.OBJECT);
		request.AddField("cmd", CommandName.StageRewardData);
		NetworkManager.send(request);
		Assert.Equal(2001, peer.read().cmd);
		peer.send("{\"cmd\":2001,\"stageID\":11,\"star\":3,\"gold\":500,\"exp\":40}",
			"{\"cmd\":2002,\"stageID\":12,\"gold\":300,\"exp\":20}",
			"{\"cmd\":2003,\"chapterID\":2,\"gold\":1000,\"diamond\":50}",
			"{\"cmd\":2004,\"stageID\":13,\"sweepTimes\":5,\"resetCost\":10}",
			"{\"cmd\":2005,\"stageID\":13,\"gold\":90,\"exp\":9,\"sweepTimes\":4,\"resetCost\":10}",
			"{\"cmd\":2006,\"stageID\":13,\"sweepTimes\":10,\"resetCost\":20}",
			"{\"cmd\":2007}", "{\"cmd\":2008}");
		// Each of the eight replies raises its own event exactly once.
		Peer.run(() => calls.Sum() == 8);

		Assert.Equal((11, 3, 500L, 40L), (data.stageRewardData.stageID, data.stageRewardData.star, data.stageRewardData.gold, data.stageRewardData.exp));
		Assert.Equal((12, 300L, 20L), (data.stageNormalRewardData.stageID, data.stageNormalRewardData.gold, data.stageNormalRewardData.exp));
		Assert.Equal((2, 1000L, 50L), (data.stageAllStarRewardData.chapterID, data.stageAllStarRewardData.gold, data.stageAllStarRewardData.diamond));
		Assert.Equal((13, 90L, 9L, 4, 10), (data.stageSweepExecuteData.stageID, data.stageSweepExecuteData.gold, data.stageSweepExecuteData.exp, data.stageSweepExecuteData.sweepTimes, data.stageSweepExecuteData.resetCost));
		Assert.Equal(4, sweepTimesAfterExecute);
		Assert.Equal((13, 10, 20), (data.stageSweepCheckData.stageID, data.stageSweepCheckData.sweepTimes, data.stageSweepCheckData.resetCost));
		Assert.All(calls.Skip(1), count => Assert.Equal(1, count));

		// Once unregistered, the 2007 listener stays at one call while the 2008 one reaches two.
		data.unregisterEvent(2007, listeners[7]);
		data.unregisterEvent(CommandName.StageSweepExecuteData, readCheck);
		peer.send("{\"cmd\":2007}", "{\"cmd\":2008}");
		Peer.run(() => calls[8] == 2);
		Assert.Equal(1, calls[7]);
		peer.close();
		Peer.run(() => !network.isConnected);
		UnityEngine.Object.Destroy(network.gameObject);
		MonoBehaviour.step(0);
	}
}
