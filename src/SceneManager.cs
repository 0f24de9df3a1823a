using UnityEngine;

/// <summary>
/// Loads the game's scenes.
/// </summary>
public class SceneManager : MonoBehaviour
{
	public void loadScene(string pSceneName)
	{
		Application.LoadLevel(pSceneName);
	}
}
