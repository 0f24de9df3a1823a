/// <summary>
/// A system sound; SoundManager uses its name to find the clip path.
/// </summary>
public enum SystemSoundType
{
	System_CookFinish
}
