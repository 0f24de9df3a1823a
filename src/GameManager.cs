using System.Collections;
using UnityEngine;

/// <summary>
/// The running battle: registers itself as the current game and shakes the main camera on demand.
/// </summary>
public class GameManager : MonoBehaviour
{
	void Start()
	{
		GameData.singleTon().currentGame = this;
		GameData.singleTon().isInGame = true;
	}

	public void shortShake()
	{
		StartCoroutine(shake(0.2f));
	}

	public void longShake()
	{
		StartCoroutine(shake(0.6f));
	}

	/// <summary>
	/// Moves the main camera about its place every frame for pTime, then puts it back.
	/// </summary>
	private IEnumerator shake(float pTime)
	{
		Transform tCam = Camera.main.transform;
		Vector3 tOrigin = tCam.localPosition;
		for (float t = 0; t < pTime; t += Time.deltaTime)
		{
			tCam.localPosition = tOrigin + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0);
			yield return null;
		}
		tCam.localPosition = tOrigin;
	}
}
