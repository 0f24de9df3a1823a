using System.Collections;
using UnityEngine;

/// <summary>
/// The game's start: creates the managers that run for the whole game, connects to the server at
/// serverIP:serverPort and, once connected, asks for the player's data and the hub's checks.
/// </summary>
public class GameStart : MonoBehaviour
{
	public string serverIP;
	public int serverPort;

	void Awake()
	{
		new GameObject("SoundManager").AddComponent<SoundManager>();
		GameData.singleTon().currentSceneMgr = new GameObject("SceneManager").AddComponent<SceneManager>();
		GameData.singleTon().heroPrototype = HeroPrototype.loadHeroPrototype();
		GameData.singleTon().skillPrototype = SkillPrototype.loadSkillPrototype();
		NetworkManager tNetwork = new GameObject("NetworkManager").AddComponent<NetworkManager>();
		tNetwork.serverIP = serverIP;
		tNetwork.serverPort = serverPort;
		StartCoroutine(requestWhenConnected(tNetwork));
	}

	private IEnumerator requestWhenConnected(NetworkManager pNetwork)
	{
		while (!pNetwork.isConnected)
		{
			yield return null;
		}
		for (int tCmd = CommandName.playerData; tCmd <= CommandName.playerTaskData; tCmd++)
		{
			PlayerDataRequester.requestPlayerDataByCommand(tCmd);
		}
		ActivityGoldTreeCheckDataHandler.requestActivityGoldTreeCheckData();
		ActivityDeclareWarCheckDataHandler.requestActivityDeclareWarCheckData();
		ActivityCookCheckDataHandler.requestActivityCookCheckData();
	}
}
