/// <summary>
/// Character sound kinds; only None, with value 0, is declared.
/// </summary>
public enum CharacterSoundType
{
	None
}
