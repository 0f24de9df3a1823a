using UnityEngine;

/// <summary>
/// A wine in the wine list; clicking it chooses the wine.
/// </summary>
public class WineCell : OWTableViewCell
{
	public UILabel labelLevel;
	public UILabel labelExp;
	public GameObject choosedSign;
	public event EventWithInt chooseEvent;

	public void configWineCell(int pLevel, int pExp)
	{
		labelLevel.text = "Lv." + pLevel;
		labelExp.text = "+" + pExp;
		choosedSign.SetActive(false);
	}

	public void setChoosed(bool pIsChoosed)
	{
		choosedSign.SetActive(pIsChoosed);
	}

	void OnClick()
	{
		if (chooseEvent != null)
		{
			chooseEvent(index);
		}
	}
}
