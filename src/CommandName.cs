/// <summary>
/// The "cmd" of each server request and reply; GameData raises its events under the same numbers.
/// </summary>
public class CommandName
{
	/// <summary>
	/// Player replies run from 1001, stage replies from 2001 and event replies from 3001.
	/// </summary>
	public const int playerData = 1001;
	public const int playerHeroData = 1002;
	public const int playerContributionData = 1003;
	public const int arrangeData = 1004;
	public const int playerSkillData = 1005;
	public const int playerTaskData = 1006;

	public const int StageRewardData = 2001;
	public const int StageNormalRewardData = 2002;
	public const int StageAllStarRewardData = 2003;
	public const int StageSweepCheckData = 2004;
	public const int StageSweepExecuteData = 2005;
	public const int StageResetSweepData = 2006;
	public const int StageResetChallengeData = 2007;
	public const int StageTakeRewardData = 2008;

	/// <summary>
	/// Each event has a check command and an execute command; the demand event adds a result
	/// command, 3008, between them.
	/// </summary>
	public const int ActivityGoldTreeCheckData = 3001;
	public const int ActivityGoldTreeExecuteData = 3002;
	public const int ActivityDeclareWarCheckData = 3003;
	public const int ActivityDeclareWarExecuteData = 3004;
	/// <summary>
	/// Program.start waits on this reply: it runs frames until activityCookCheckData is set.
	/// </summary>
	public const int ActivityCookCheckData = 3005;
	public const int ActivityCookExecuteData = 3006;
	public const int ActivityDemandCheckData = 3007;
	public const int ActivityDemandResultData = 3008;
	public const int ActivityDemandExecuteData = 3009;
	public const int ActivityMarryCheckData = 3010;
	/// <summary>
	/// This request carries skills, isDouble and isAll fields besides cmd.
	/// </summary>
	public const int ActivityMarryExecuteData = 3011;
}
