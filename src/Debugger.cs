using UnityEngine;

/// <summary>
/// The game's log line, written through Unity's Debug.Log.
/// </summary>
public class Debugger
{
	public static void print(string pMessage)
	{
		Debug.Log(pMessage);
	}
}
