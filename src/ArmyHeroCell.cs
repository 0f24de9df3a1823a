using UnityEngine;

/// <summary>
/// A formation seat's hero on the wine screen; clicking it chooses the seat.
/// </summary>
public class ArmyHeroCell : MonoBehaviour
{
	public UISprite spriteHeroIcon;
	public UILabel labelLevel;
	public int index;
	public event EventWithInt chooseEvent;

	public void configArmyHeroCell(int pHeroId)
	{
		PlayerHero tHero = PlayerHeroData.getPlayerHeroData(GameData.singleTon().playerHeroData, pHeroId);
		spriteHeroIcon.atlas = ResourceLoader.loadAtlasByItemType(ItemType.hero);
		spriteHeroIcon.spriteName = HeroPrototype.getHeroPrototype(GameData.singleTon().heroPrototype, pHeroId).imageName;
		labelLevel.text = "Lv." + tHero.heroLevel;
	}

	void OnClick()
	{
		if (chooseEvent != null)
		{
			chooseEvent(index);
		}
	}
}
