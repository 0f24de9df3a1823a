using System.Collections.Generic;

/// <summary>
/// The game's shared state: the data of each server reply, and the events raised when one lands.
/// </summary>
public class GameData
{
	private static GameData instance;

	public StageRewardData stageRewardData;
	public StageNormalRewardData stageNormalRewardData;
	public StageAllStarRewardData stageAllStarRewardData;
	public StageSweepCheckData stageSweepCheckData;
	public StageSweepExecuteData stageSweepExecuteData;

	public PlayerData playerData;
	public List<PlayerHero> playerHeroData;
	public PlayerContributionData playerContributionData;
	public List<ArrangeHero> arrangeData;
	public List<PlayerSkill> playerSkillData;
	public List<PlayerTask> playerTaskData;

	public ActivityGoldTreeCheckData activityGoldTreeCheckData;
	public ActivityGoldTreeExecuteData activityGoldTreeExecuteData;
	public ActivityDeclareWarCheckData activityDeclareWarCheckData;
	public ActivityDeclareWarExecuteData activityDeclareWarExecuteData;
	public ActivityShootRewardCheckData activityShootRewardCheckData;
	public ActivityCookCheckData activityCookCheckData;
	public ActivityCookExecuteData activityCookExecuteData;
	public ActivityDemandCheckData activityDemandCheckData;
	public ActivityDemandResultData activityDemandResultData;
	public ActivityDemandExecuteData activityDemandExecuteData;
	public ActivityMarryCheckData activityMarryCheckData;
	public ActivityMarryExecuteData activityMarryExecuteData;

	// The prototypes from the config, read once by GameStart.
	public List<HeroData> heroPrototype;
	public List<SkillData> skillPrototype;

	// The hub's badges: set by the check replies; shoot and visit belong to events outside these files.
	public bool hasShakeTime;
	public bool hasShootTime;
	public bool hasVisitTime;
	public bool hasWarToDeclare;
	public bool hasMoreWine;

	public bool isInGame;
	public bool isInActivity;
	public int activityIndex;
	public GameManager currentGame;
	public SoundManager currentSoundMgr;
	public SceneManager currentSceneMgr;
	public ActivityManager currentActivityMgr;

	private Dictionary<int, EventWithNoArgs> events = new Dictionary<int, EventWithNoArgs>();

	public static GameData singleTon()
	{
		if (instance == null)
		{
			instance = new GameData();
		}
		return instance;
	}

	public void registerEvent(int pCmd, EventWithNoArgs pEvent)
	{
		EventWithNoArgs tEvent;
		events.TryGetValue(pCmd, out tEvent);
		events[pCmd] = tEvent + pEvent;
	}

	public void unregisterEvent(int pCmd, EventWithNoArgs pEvent)
	{
		EventWithNoArgs tEvent;
		if (events.TryGetValue(pCmd, out tEvent))
		{
			events[pCmd] = tEvent - pEvent;
		}
	}

	/// <summary>
	/// Runs the listeners of pCmd; with none registered nothing happens.
	/// </summary>
	public void callEvent(int pCmd)
	{
		EventWithNoArgs tEvent;
		if (events.TryGetValue(pCmd, out tEvent) && tEvent != null)
		{
			tEvent();
		}
	}
}
