/// <summary>
/// A kind of item; ResourceLoader uses its name to find the atlas path.
/// </summary>
public enum ItemType
{
	hero
}
