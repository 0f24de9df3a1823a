using UnityEngine;

/// <summary>
/// A row of stars; the first pNumber show.
/// </summary>
public class StarSignView : MonoBehaviour
{
	public GameObject[] stars;

	public void setStarNumber(int pNumber)
	{
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].SetActive(i < pNumber);
		}
	}
}
