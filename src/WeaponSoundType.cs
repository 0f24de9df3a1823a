/// <summary>
/// A kind of weapon sound; its only member is None.
/// </summary>
public enum WeaponSoundType
{
	None
}
