using UnityEngine;

/// <summary>
/// A card of the card guess: clicking it picks the card, open() plays its flip clip.
/// </summary>
public class View_BrideCard : MonoBehaviour
{
	public UILabel labelCost;
	public UILabel labelTrick;
	public GameObject specialSign;
	public Animation aniCom;
	public event EventWithInt chooseEvent;

	private int index;

	/// <summary>
	/// The special card shows its price; the others show none.
	/// </summary>
	public void initView_BrideCard(int pIndex, bool pIsSpecial, int pCost)
	{
		index = pIndex;
		specialSign.SetActive(pIsSpecial);
		labelCost.text = pIsSpecial ? pCost.ToString() : "";
		labelTrick.text = "";
	}

	public void setTrickNumber(int pNumber)
	{
		labelTrick.text = pNumber.ToString();
	}

	public void open(string pClipName)
	{
		aniCom.Play(pClipName);
	}

	void OnClick()
	{
		if (chooseEvent != null)
		{
			chooseEvent(index);
		}
	}
}
