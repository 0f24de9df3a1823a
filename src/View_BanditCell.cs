using UnityEngine;

/// <summary>
/// A slot of the contribution screen: spins, then stops on a hit or a miss.
/// </summary>
public class View_BanditCell : MonoBehaviour
{
	public GameObject rollingSign;
	public GameObject bingoSign;

	public void startRolling()
	{
		rollingSign.SetActive(true);
		bingoSign.SetActive(false);
	}

	public void stopRolling(bool pIsBingo)
	{
		rollingSign.SetActive(false);
		bingoSign.SetActive(pIsBingo);
	}
}
