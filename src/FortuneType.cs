/// <summary>
/// Fortune kinds gold, contribution and sp, valued 0, 1 and 2.
/// </summary>
public enum FortuneType
{
	gold,
	contribution,
	sp
}
