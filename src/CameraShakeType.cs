/// <summary>
/// Camera shake kinds: ShortShake is 0 and LongShake is 1 by default.
/// </summary>
public enum CameraShakeType
{
	ShortShake,
	LongShake
}
