using UnityEngine;

/// <summary>
/// The game's start: creates the managers that run for the whole game.
/// </summary>
public class GameStart : MonoBehaviour
{
	void Awake()
	{
		new GameObject("SoundManager").AddComponent<SoundManager>();
	}
}
