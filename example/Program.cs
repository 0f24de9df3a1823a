// The host's part, in place of Unity's player: sets up a main camera and the game's start with the
// server's address (with none given, a GameServer stand-in on a free loopback port), runs frames
// until the player's data has come, then reads commands from standard input: open, set, send, wait
// and show (see the README).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

public class Program
{
	/// <summary>
	/// The event screens that the hub holds, by entry, as the game's scene has them.
	/// </summary>
	private static readonly Dictionary<int, string> hubScreens = new Dictionary<int, string> { { 2, "GoldTreeScene" }, { 5, "DeclareWarScene" }, { 6, "CookScene" }, { 7, "DemandScene" }, { 8, "MarryScene" } };

	public static void Main(string[] args)
	{
		string ip = args.Length > 1 ? args[0] : "127.0.0.1";
		int port = args.Length > 1 ? int.Parse(args[1]) : new GameServer().port;
		GameData data = GameData.singleTon();
		Console.WriteLine(start(ip, port) ? "player data from " + ip + ":" + port + ": gold " + data.playerData.gold + ", level " + data.playerData.playerLevel + ", " + data.playerHeroData.Count + " heroes, " + data.arrangeData.Count + " in formation, " + data.playerSkillData.Count + " skills, " + data.playerTaskData.Count + " tasks" : "no player data from " + ip + ":" + port);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				run(w);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
			}
		}
	}

	private static void run(string[] w)
	{
		switch (w.Length == 0 ? "" : w[0])
		{
		case "open":
			open(w[1], w.Length > 2 ? w[2] : w[1]);
			break;
		case "set":
			Component target = find(w[1]);
			set(target, w[2].Split('.'), 0, string.Join(" ", w.Skip(3)));
			break;
		case "send":
			find(w[1]).gameObject.SendMessage(w[2], w.Length > 3 ? w[3] : null);
			break;
		case "wait":
			wait(float.Parse(w[1], CultureInfo.InvariantCulture));
			break;
		case "show":
			Console.WriteLine("loaded level: " + Application.loadedLevelName);
			foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null).ToList())
			{
				show(go, "");
			}
			break;
		case "":
			break;
		default:
			Console.WriteLine("commands: open TYPE [NAME], set TYPE[#n] PATH VALUE, send TYPE[#n] METHOD [ARG], wait SECONDS, show");
			break;
		}
	}

	/// <summary>
	/// Sets up a main camera and the game's start with the server's address, and runs frames until
	/// the player's data and the hub's checks have come, for at most ten seconds.
	/// </summary>
	public static bool start(string ip, int port)
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject startObject = new GameObject("GameStart");
		startObject.SetActive(false);
		GameStart start = (GameStart)Scene.open(typeof(GameStart), "GameStart");
		start.serverIP = ip;
		start.serverPort = port;
		startObject.SetActive(true);
		GameData data = GameData.singleTon();
		data.activityCookCheckData = null;
		DateTime deadline = DateTime.Now.AddSeconds(10);
		while (data.activityCookCheckData == null && DateTime.Now < deadline)
		{
			wait(1 / 30f);
		}
		return data.activityCookCheckData != null;
	}

	/// <summary>
	/// A scene object holding script type; a NAME of Parent/Child puts it under the object Parent.
	/// </summary>
	public static Component open(string type, string name)
	{
		Type t = Scene.findType(type);
		if (t == null || !t.IsSubclassOf(typeof(Component)))
		{
			throw new ArgumentException("no component type " + type);
		}
		int slash = name.LastIndexOf('/');
		Component c = Scene.open(t, name.Substring(slash + 1));
		if (c is ActivityManager)
		{
			layOutHub((ActivityManager)c);
		}
		if (slash > 0)
		{
			c.transform.parent = GameObject.all.First(g => g.name == name.Substring(0, slash)).transform;
		}
		Console.WriteLine("opened " + c.name);
		return c;
	}

	/// <summary>
	/// As the hub's scene is laid out: its entries are children of the table, and the event screens
	/// stand at their entries, inactive until chosen.
	/// </summary>
	private static void layOutHub(ActivityManager hub)
	{
		foreach (GameObject badge in hub.notifications)
		{
			badge.transform.parent.parent = hub.activityTable.table.transform;
		}
		foreach (KeyValuePair<int, string> screen in hubScreens)
		{
			GameObject go = new GameObject(screen.Value);
			go.SetActive(false);
			DemandScene demand = Scene.open(Scene.findType(screen.Value), screen.Value) as DemandScene;
			if (demand != null)
			{
				demand.rewards = trim(demand.rewards, 5);
				demand.multiSign = trim(demand.multiSign, 3);
			}
			go.transform.parent = hub.activities[screen.Key].transform.parent;
			UnityEngine.Object.Destroy(hub.activities[screen.Key]);
			hub.activities[screen.Key] = go;
		}
	}

	/// <summary>
	/// The first count entries of a filled array, the holders of the others removed: the contribution
	/// screen has 5 slots and 3 multiple signs.
	/// </summary>
	private static T[] trim<T>(T[] entries, int count)
	{
		foreach (T entry in entries.Skip(count))
		{
			GameObject go = entry as GameObject ?? (entry as Component).gameObject;
			UnityEngine.Object.Destroy(go.transform.parent.gameObject);
		}
		return entries.Take(count).ToArray();
	}

	/// <summary>
	/// Runs frames of 1/30 s, each taking its 1/30 s of real time, as Unity's player does.
	/// </summary>
	public static void wait(float seconds)
	{
		Stopwatch clock = Stopwatch.StartNew();
		for (int i = 0; i < Math.Round(seconds * 30); i++)
		{
			MonoBehaviour.step(1 / 30f);
			Thread.Sleep(Math.Max(0, (i + 1) * 1000 / 30 - (int)clock.ElapsedMilliseconds));
		}
	}

	/// <summary>
	/// The n-th component of that type (TYPE#n, from 0) in scene order.
	/// </summary>
	public static Component find(string typeAndIndex)
	{
		string[] parts = typeAndIndex.Split('#');
		List<Component> found = new List<Component>();
		foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null).ToList())
		{
			collect(go, parts[0], found);
		}
		int n = parts.Length > 1 ? int.Parse(parts[1]) : 0;
		if (n >= found.Count)
		{
			throw new ArgumentException("no " + typeAndIndex + " in the scene");
		}
		return found[n];
	}

	private static void collect(GameObject go, string type, List<Component> found)
	{
		Type t = Scene.findType(type);
		if (t != null && go.GetComponent(t) != null)
		{
			found.Add(go.GetComponent(t));
		}
		foreach (Transform child in children(go))
		{
			collect(child.gameObject, type, found);
		}
	}

	private static IEnumerable<Transform> children(GameObject go)
	{
		return GameObject.all.Where(g => g.transform.parent == go.transform).Select(g => g.transform).ToList();
	}

	/// <summary>
	/// Sets path (field, field[i] or field[i].member) under owner; an array grows to fit.
	/// </summary>
	private static void set(object owner, string[] path, int at, string value)
	{
		string member = path[at];
		int index = -1;
		if (member.EndsWith("]"))
		{
			index = int.Parse(member.Substring(member.IndexOf('[') + 1).TrimEnd(']'));
			member = member.Substring(0, member.IndexOf('['));
		}
		MemberInfo m = owner.GetType().GetMember(member, BindingFlags.Instance | BindingFlags.Public).FirstOrDefault();
		if (m == null)
		{
			throw new ArgumentException("no field " + member + " on " + owner.GetType().Name);
		}
		Type type = m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
		object current = m is FieldInfo ? ((FieldInfo)m).GetValue(owner) : ((PropertyInfo)m).GetValue(owner);
		if (index >= 0)
		{
			Array array = (Array)current ?? Array.CreateInstance(type.GetElementType(), 0);
			if (index >= array.Length)
			{
				Array grown = Array.CreateInstance(type.GetElementType(), index + 1);
				array.CopyTo(grown, 0);
				array = grown;
			}
			Type element = type.GetElementType();
			if (at == path.Length - 1)
			{
				array.SetValue(convert(value, element), index);
			}
			else
			{
				if (array.GetValue(index) == null)
				{
					array.SetValue(Activator.CreateInstance(element), index);
				}
				set(array.GetValue(index), path, at + 1, value);
			}
			current = array;
		}
		else if (at == path.Length - 1)
		{
			current = convert(value, type);
		}
		else
		{
			set(current, path, at + 1, value);
		}
		if (m is FieldInfo)
		{
			((FieldInfo)m).SetValue(owner, current);
		}
		else if (((PropertyInfo)m).CanWrite)
		{
			((PropertyInfo)m).SetValue(owner, current);
		}
	}

	/// <summary>
	/// Numbers, true/false, enum names, "x,y,z" vectors, "r,g,b,a" colours; a GameObject is the
	/// prefab at that Resources path.
	/// </summary>
	private static object convert(string value, Type type)
	{
		float[] f = type.IsValueType && !type.IsPrimitive && !type.IsEnum ? value.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray() : null;
		if (type == typeof(Vector3))
		{
			return new Vector3(f[0], f[1], f[2]);
		}
		if (type == typeof(Vector2))
		{
			return new Vector2(f[0], f[1]);
		}
		if (type == typeof(Color))
		{
			return new Color(f[0], f[1], f[2], f.Length > 3 ? f[3] : 1);
		}
		if (type == typeof(GameObject))
		{
			return Resources.Load(value);
		}
		if (type.IsEnum)
		{
			return Enum.Parse(type, value);
		}
		return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	private static void show(GameObject go, string indent)
	{
		if (!go.activeSelf)
		{
			return;
		}
		Console.WriteLine(indent + go.name + (go.layer != 0 ? " (layer " + go.layer + ")" : ""));
		foreach (Component c in go.transform.GetComponentsInChildren<Component>().Where(c => c.gameObject == go))
		{
			string state = c.ToString();
			Transform t = c as Transform;
			if (t != null && t.localPosition.Equals(Vector3.zero) && t.localRotation.Equals(Quaternion.identity) && t.localScale.Equals(Vector3.one))
			{
				continue;
			}
			Console.WriteLine(indent + "  - " + (state == go.name ? c.GetType().Name : state));
		}
		foreach (Transform child in children(go))
		{
			show(child.gameObject, indent + "    ");
		}
	}
}
