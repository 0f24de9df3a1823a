using UnityEngine;

/// <summary>
/// Loads the game's art by its kind.
/// </summary>
public class ResourceLoader
{
	public static Material loadCharacterMaterial(string pName)
	{
		return Resources.Load<Material>("Character/Materials/" + pName);
	}

	public static UIAtlas loadAtlasByItemType(ItemType pType)
	{
		return Resources.Load<UIAtlas>("Atlas/" + pType);
	}
}
