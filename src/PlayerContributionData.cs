/// <summary>
/// The player's current contribution, read from its reply as a long.
/// </summary>
public class PlayerContributionData
{
	public long currentContribution;
}
