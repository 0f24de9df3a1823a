using System.Buffers.Binary;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A loopback server end for the tests: reads request frames, writes reply frames.
/// </summary>
class Peer
{
	public readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	public NetworkStream stream;

	public Peer() { listener.Start(); }
	public int port => ((IPEndPoint)listener.LocalEndpoint).Port;
	public void accept() { stream = listener.AcceptTcpClient().GetStream(); }

	/// <summary>Closes this end in order, so that no collected socket resets the client's.</summary>
	public void close() { stream.Close(); listener.Stop(); }

	public static byte[] frame(string json, int length = -1)
	{
		byte[] data = Encoding.UTF8.GetBytes(json), head = new byte[24];
		Encoding.ASCII.GetBytes("Game").CopyTo(head, 0);
		BinaryPrimitives.WriteInt32BigEndian(head.AsSpan(4), length < 0 ? data.Length + 16 : length);
		BinaryPrimitives.WriteInt64BigEndian(head.AsSpan(8), 1);
		BinaryPrimitives.WriteInt32BigEndian(head.AsSpan(16), 0);
		BinaryPrimitives.WriteInt32BigEndian(head.AsSpan(20), data.Length);
		return head.Concat(data).ToArray();
	}

	public void send(params string[] json) { foreach (string j in json) stream.Write(frame(j)); }

	/// <summary>Reads one request: its head fields and the unzipped JSON.</summary>
	public (int length, long headerId, int cmd, int dataLength, string json) read()
	{
		byte[] head = new byte[24];
		stream.ReadExactly(head);
		Assert.Equal("Game", Encoding.ASCII.GetString(head, 0, 4));
		int dataLength = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(20));
		byte[] data = new byte[dataLength];
		stream.ReadExactly(data);
		string json = new StreamReader(new GZipStream(new MemoryStream(data), CompressionMode.Decompress)).ReadToEnd();
		return (BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(4)), BinaryPrimitives.ReadInt64BigEndian(head.AsSpan(8)), BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16)), dataLength, json);
	}

	/// <summary>Empties the scene that earlier tests left.</summary>
	public static void clear()
	{
		foreach (GameObject go in GameObject.all.ToArray()) UnityEngine.Object.Destroy(go);
		MonoBehaviour.step(0);
	}

	public static T open<T>(string name) where T : Component => (T)Scene.open(typeof(T), name);

	/// <summary>Starts the game on server and opens the hub on entry index, up to that screen's Start.</summary>
	public static ActivityManager hub(GameServer server, int index)
	{
		Assert.True(Program.start("127.0.0.1", server.port));
		GameData.singleTon().activityIndex = index;
		ActivityManager hub = (ActivityManager)Program.open("ActivityManager", "Hub");
		MonoBehaviour.step(0);
		MonoBehaviour.step(0);
		return hub;
	}

	public static GameObject waiting => GameObject.all.Find(g => g.name == "View_Waiting");
	public static View_Tip tip => GameObject.all.Last(g => g.name == "View_Tip").GetComponent<View_Tip>();

	/// <summary>Runs frames of 1/30 s until done() holds, for at most five seconds.</summary>
	public static void run(Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++)
		{
			MonoBehaviour.step(1 / 30f);
			Thread.Sleep(10);
		}
		Assert.True(done());
	}
}
