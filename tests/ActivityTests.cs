/*
 * Runs the activity screens against a live GameServer on a loopback port. Each test sets fields on
 * the server, opens the hub through Peer.hub, and checks GameData and the screen objects once the
 * replies are in. The constructor calls clear before every test. Checks that depend on a reply
 * wait in run with a condition, because replies arrive over the socket rather than at once.
 */
using UnityEngine;
using static Peer;

public class ActivityTests
{
	/// <summary>
	/// The server is built with port 0, so the system picks a free port. It holds the player state
	/// that the tests edit and the client reads.
	/// </summary>
	readonly GameServer server = new GameServer();
	readonly GameData data = GameData.singleTon();

	public ActivityTests() { clear(); }

	ActivityManager hub(int index) => Peer.hub(server, index);

	[Fact]
	public void StartBringsThePlayersData()
	{
		server.gold = 777;
		Assert.True(Program.start("127.0.0.1", server.port));
		// Level 12 and 300 SP are the server's defaults; only the gold was changed.
		Assert.Equal((777L, 12, 300L), (data.playerData.gold, data.playerData.playerLevel, data.playerData.skillSpoint));
		Assert.Equal("Archer", PlayerHeroData.getPlayerHeroData(data.playerHeroData, 2).heroFinalName);
		// The server arranges heroes 1, 2 and 3, so three seats are taken and order 1 holds hero
		// 2, with orders counted from zero.
		Assert.Equal((3, 2), (ArrangeData.getTakenSeatCount(), ArrangeData.getArrangeHeroByOrder(1).heroId));
		Assert.Equal(3, PlayerSkillData.getPlayerSkillData(103).skillLevel);
		Assert.Equal(1200L, data.playerContributionData.currentContribution);
		// Task 1 is the server's only task with isNew, and it has showType 0. Task 3, the only
		// showType 1 task, is not new.
		Assert.True(PlayerTaskData.hasNew(TaskShowType.dataTask) && !PlayerTaskData.hasNew(TaskShowType.stageTask));
		Assert.True(data.hasShakeTime && data.hasWarToDeclare && data.hasMoreWine);
	}

	[Fact]
	public void HubShowsBadgesEntriesAndScreens()
	{
		// With treeUsed equal to the default treeTotal of 5, the server has no shake left to give.
		server.treeUsed = 5;
		ActivityManager manager = hub(5);
		Assert.Equal(new[] { true, false, false, false, false, true, true }, manager.notifications.Take(7).Select(n => n.activeSelf));
		Assert.Equal(new[] { true, true, true, false, true, true, true, true, false }, manager.notifications.Select(n => n.transform.parent.gameObject.activeSelf));
		Assert.True(manager.activities[5].activeSelf && manager.choosedSigns[5].activeSelf);
		Assert.Equal((true, false, "OWTableView scroll 1 drag on"), (manager.leftSign.activeSelf, manager.rightSign.activeSelf, manager.activityTable.ToString()));
		Assert.Equal(new Vector3(300, 0, 0), manager.notifications[4].transform.parent.localPosition);

		manager.gameObject.SendMessage("chooseActivityByStr", "2");
		Assert.True(!manager.activities[5].activeSelf && !manager.choosedSigns[5].activeSelf && manager.activities[2].activeSelf);
		manager.activityTable.setScroll(0, false);
		Assert.Equal((false, true), (manager.leftSign.activeSelf, manager.rightSign.activeSelf));
		manager.activityTable.setScroll(0.5f, false);
		Assert.Equal((true, true), (manager.leftSign.activeSelf, manager.rightSign.activeSelf));

		View_DailyTaskList tasks = manager.openView_DailyTaskList();
		// Only the two showType 0 tasks are listed, and the new one carries a red NEW suffix.
		Assert.Equal(new[] { "Win three battles [FF0000]NEW", "Log in today" }, tasks.table.GetComponentsInChildren<UILabel>().Select(l => l.text));
		manager.gameObject.SendMessage("exit");
		Assert.Equal(("land_0", false), (Application.loadedLevelName, data.isInActivity));

		(server.playerLevel, server.treeDays) = (8, 0);
		// After the level drops to 8 and the tree has no days left, a reopened hub shows five
		// entries instead of seven and neither scroll sign.
		clear();
		manager = hub(0);
		Assert.Equal(5, manager.notifications.Count(n => n.transform.parent.gameObject.activeSelf));
		Assert.Equal((false, false, "OWTableView scroll 0 drag off"), (manager.leftSign.activeSelf, manager.rightSign.activeSelf, manager.activityTable.ToString()));
	}

	[Fact]
	public void GoldTreeShakesOnTheServer()
	{
		server.treeTotal = 2;
		ActivityManager manager = hub(2);
		GoldTreeScene tree = manager.activities[2].GetComponent<GoldTreeScene>();
		Assert.Equal("50000", tree.labelOwnGold.text);
		run(() => !waiting.activeSelf);
		// With treeTotal 2 and none used, the label reads 2/2. The cost and the 3 days come from
		// treeCost and treeDays.
		Assert.Equal(("2/2", Color.yellow, "1000", "3d"), (tree.labelChance.text, tree.labelChance.color, tree.labelCost.text, tree.labelDayLeft.text));

		tree.gameObject.SendMessage("shakeTree");
		Assert.True(waiting.activeSelf);
		run(() => !waiting.activeSelf);
		Assert.Equal("1/2", tree.labelChance.text);
		// The gold label changes only after the 1001 reply that the server sends after every shake
		// that pays.
		run(() => tree.labelOwnGold.text == data.playerData.gold.ToString());
		// The server adds reward minus cost to 50000, where the reward is 1000 times a roll of 1
		// to 3. So gold minus 49000 is the reward: a roll of 2 gives 51000 gold and a tip of +2000
		// gold.
		Assert.Equal("+" + (data.playerData.gold - 49000) + " gold", tip.labelTip.text);
		tree.gameObject.SendMessage("shakeTree");
		run(() => !waiting.activeSelf && tree.labelChance.text == "0/2");
		Assert.Equal((Color.red, false), (tree.labelChance.color, data.hasShakeTime));
	}

	[Fact]
	public void WarIsDeclaredOnce()
	{
		DeclareWarScene war = (DeclareWarScene)hub(5).activities[5].GetComponent<DeclareWarScene>();
		GameObject[] parts = { war.declarePart, war.notYetPart, war.donePart, war.getPart };
		run(() => war.declarePart.activeSelf && !war.donePart.activeSelf);
		// The server moves warState from 1103 to 1102 only on a 3004 request, so one declaration
		// leaves state 1102 with only the done part showing.
		war.gameObject.SendMessage("declare");
		run(() => war.donePart.activeSelf && !war.declarePart.activeSelf);
		Assert.Equal((1102, 1, false), (data.activityDeclareWarCheckData.state, parts.Count(p => p.activeSelf), data.hasWarToDeclare));
		// Each state the server reports shows its own part. State 7, which has no part, shows
		// none.
		foreach ((int state, GameObject part) in new[] { (1101, war.notYetPart), (1104, war.getPart), (7, null) })
		{
			server.warState = state;
			ActivityDeclareWarCheckDataHandler.requestActivityDeclareWarCheckData();
			run(() => data.activityDeclareWarCheckData.state == state);
			Assert.Equal(parts.Where(p => p == part), parts.Where(p => p.activeSelf));
		}
		war.gameObject.SendMessage("exit");
		Assert.Equal("land_0", Application.loadedLevelName);
	}
}
