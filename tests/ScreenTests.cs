/*
 * Drives three hub screens against a loopback GameServer by sending the UI messages a click would
 * send, then stepping frames with run or wait until the expected labels appear. Each test opens
 * its screen through hub, waits for the waiting view to hide before reading any label, and then
 * checks both the screen and the client's game data. The constructor clears the scene left by
 * earlier tests, and each test gets a new server. Draws fixes the order of the server's random
 * results, so rolls and guesses always end the same way.
 */
using UnityEngine;
using static Peer;
using static Program;

public class ScreenTests
{
	readonly GameServer server = new GameServer();

	/// <summary>
	/// Runs before every test, so no scene objects carry over between tests.
	/// </summary>
	public ScreenTests() { clear(); }

	/// <summary>Gives the server's draws in this order.</summary>
	class Draws : System.Random
	{
		readonly Queue<int> values;
		public Draws(params int[] values) { this.values = new Queue<int>(values); }
		/// <summary>
		/// Ignores min and max and hands out the queued values in order, so a test must queue one
		/// value per draw the server makes.
		/// </summary>
		public override int Next(int min, int max) => values.Dequeue();
	}

	/// <summary>
	/// Reads only each object's own flag, so an object under an inactive parent still counts as
	/// true.
	/// </summary>
	static bool[] active(IEnumerable<GameObject> objects) => objects.Select(o => o.activeSelf).ToArray();

	[Fact]
	public void WineFeedsAHeroFromTheFormation()
	{
		CookScene cook = hub(server, 6).activities[6].GetComponent<CookScene>();
		// The waiting view stays up until the server's reply arrives, so labels read before this
		// would still be empty.
		run(() => !waiting.activeSelf);
		ArmyHeroCell[] cells = cook.heroBoardTweenPos.GetComponentsInChildren<ArmyHeroCell>();
		// Re-reads the table on each call, because the count changes as wine is used up (1 after
		// cooking, then 0).
		WineCell[] wines() => cook.wineTable.getCells().Cast<WineCell>().ToArray();
		Assert.Equal(3, cells.Length);
		cells[1].gameObject.SendMessage("OnClick");
		// The slider value is the same fraction as the EXP label: 10 / 160.
		Assert.Equal(("Archer", NounMapper.getColorByQuality(4), "hero_archer", "Lv.5", "10/160", 10 / 160f), (cook.labelName.text, cook.labelName.color, cook.spriteHeroIcon.spriteName, cook.labelLevel.text, cook.labelEXP.text, cook.sliderExp.sliderValue));
		Assert.Equal(4, cook.starSign.stars.Count(s => s.activeSelf));
		Assert.Equal(new[] { true, false, false, false }, active(wines().Select(w => w.choosedSign)));
		wines()[3].gameObject.SendMessage("OnClick");
		Assert.Equal(new[] { false, false, false, true }, active(wines().Select(w => w.choosedSign)));

		cells[0].gameObject.SendMessage("OnClick");
		wines()[0].gameObject.SendMessage("OnClick");
		// The amount is passed as a string, as a UI message would send it.
		cook.gameObject.SendMessage("excuteCook", "3");
		run(() => cook.labelLevel.text == "Lv.4");
		Assert.Equal(("30/130", "Lv.4", 1), (cook.labelEXP.text, cells[0].labelLevel.text, wines().Length));
		Assert.Contains("System_CookFinish", GameData.singleTon().currentSoundMgr.GetComponent<AudioSource>().played);

		// Emptying the server's wine and asking again makes the client see no wine left.
		server.wines.Clear();
		ActivityCookCheckDataHandler.requestActivityCookCheckData();
		run(() => !cook.chooseButton.GetComponent<UIButtonMessage>().enabled);
		Assert.Equal(("button_1_off", true, 0, false), (cook.chooseButton.normalSprite, cook.emptySign.activeSelf, wines().Length, GameData.singleTon().hasMoreWine));
		// With no wine, cooking shows a red tip instead of sending a request.
		cook.gameObject.SendMessage("excuteCook", "1");
		Assert.Equal(("No more wine", Color.red), (tip.labelTip.text, tip.labelTip.color));
		cook.gameObject.SendMessage("exit");
		Assert.Equal("land_0", Application.loadedLevelName);
	}

	[Fact]
	public void DemandRollsKeepsHitsAndCollects()
	{
		(server.random, server.nextVipLevel) = (new Draws(2, 2, 1, 3, 4, 1, 3, 2), 0);
		DemandScene demand = hub(server, 7).activities[7].GetComponent<DemandScene>();
		run(() => !waiting.activeSelf);
		Assert.Equal(("Times left: [00FF00]3", false), (demand.labelDemandTimes.text, demand.labelNextVipTimes.gameObject.activeSelf));
		bool[] rolling() => active(demand.rewards.Select(r => r.rollingSign));
		bool[] hits() => active(demand.rewards.Select(r => r.bingoSign));
		// Each roll shows the detail part and raises the mask while the rewards spin; after 1.1 s
		// the hits are shown and the mask is gone.
		void roll(bool[] spinning, bool[] hit)
		{
			demand.gameObject.SendMessage("changeResult");
			run(() => !waiting.activeSelf);
			Assert.Equal((true, false, true), (demand.detailPart.activeSelf, demand.checkPart.activeSelf, demand.demandMask.activeSelf));
			Assert.Equal(spinning, rolling());
			wait(1.1f);
			Assert.Equal(hit, hits());
			Assert.False(demand.demandMask.activeSelf);
		}
		// Only the first roll spins all five rewards; later rolls spin only the ones not yet hit.
		roll(new[] { true, true, true, true, true }, new[] { true, true, false, false, false });
		Assert.Equal(("Times left: [00FF00]2", "200 x2 = 400 contribution", true), (demand.labelDemandTimes.text, demand.labelReward.text, demand.labelFreeTimes.gameObject.activeSelf));
		// The first roll was free; from this roll on a cost of 200 is shown.
		roll(new[] { false, false, true, true, true }, new[] { true, true, false, false, false });
		Assert.Equal((false, true, "200"), (demand.labelFreeTimes.gameObject.activeSelf, demand.labelCost.transform.parent.gameObject.activeSelf, demand.labelCost.text));
		roll(new[] { false, false, true, true, true }, new[] { true, true, true, true, false });
		Assert.Equal(49800L, GameData.singleTon().playerData.gold);

		// Collecting pays 400 contribution, clears every hit sign and resets the multiplier to its
		// first step.
		demand.gameObject.SendMessage("executeDemand");
		run(() => demand.labelContribution.text == "1600");
		Assert.Equal(("+400 contribution", false), (tip.labelTip.text, hits().Any(h => h)));
		Assert.Equal(new[] { true, false, false }, active(demand.multiSign));

		// Starts a roll and then rebuilds the scene, so the reopened screen must load the used
		// count and the pending detail part from the server.
		demand.gameObject.SendMessage("changeResult");
		run(() => !waiting.activeSelf);
		clear();
		demand = hub(server, 7).activities[7].GetComponent<DemandScene>();
		run(() => demand.detailPart.activeSelf && !demand.checkPart.activeSelf);
		Assert.Equal("Times left: [00FF00]1", demand.labelDemandTimes.text);
	}

	[Fact]
	public void CardGuessPaysOrSaysWrong()
	{
		server.random = new Draws(0);
		MarryScene marry = hub(server, 8).activities[8].GetComponent<MarryScene>();
		run(() => !waiting.activeSelf);
		Assert.Equal(("Times left: [00FF00]3[FFFFFF] - VIP3: 5 times", false), (marry.labelTimes.text, marry.slotMask.activeSelf));
		// Opens the skill chooser, picks the given ids and confirms; the screen shows the picks it
		// accepts.
		View_SkillMultipleChoose choose(params long[] ids)
		{
			marry.gameObject.SendMessage("openSkillChoose");
			View_SkillMultipleChoose chooser = GameObject.all.Last(g => g.name == "View_SkillMultipleChoose").GetComponent<View_SkillMultipleChoose>();
			foreach (long id in ids) chooser.choose(id);
			chooser.sure();
			return chooser;
		}
		// Three ids are picked, but only the first two slots become active.
		choose(101, 103, 999);
		Assert.Equal(new[] { true, true, false }, active(marry.skills.Take(3)));
		Assert.Equal(("skill_slash", "3", "SP: 55 X2"), (marry.skillIcons[0].spriteName, marry.skillLevels[1].text, marry.labelTotalSP.text));
		// Doubling turns X2 into X4 and sets the gold cost to 100.
		marry.gameObject.SendMessage("setDouble");
		Assert.Equal(("SP: 55 X4", "100", true), (marry.labelTotalSP.text, marry.labelTotalGold.text, marry.guessStart.activeSelf));
		marry.gameObject.SendMessage("startGuess");
		Assert.True(marry.guessButtons.activeSelf && marry.slotMask.activeSelf);

		View_BrideCard[] cards() => marry.guessButtons.transform.GetComponentsInChildren<View_BrideCard>();
		cards()[0].gameObject.SendMessage("OnClick");
		run(() => cards()[0].aniCom.playing == "Pai_2");
		// The flipped card shows first; the other two turn over 0.6 s later, and the result tip
		// shows after a further second.
		wait(0.6f);
		Assert.Equal(("Pai_1", "Pai_1"), (cards()[1].aniCom.playing, cards()[2].aniCom.playing));
		wait(1);
		Assert.Equal(("Wrong guess", 1, "49900"), (tip.labelTip.text, GameData.singleTon().playerSkillData.Count, marry.labelGold.text));
		tip.close();
		run(() => marry.labelTimes.text.Contains("[00FF00]2"));
		Assert.Equal(("SP: 0", false), (marry.labelTotalSP.text, marry.skills[0].activeSelf));

		// A second round with one skill and the third card pays 30 sp.
		choose(102);
		marry.gameObject.SendMessage("startGuess");
		cards()[2].gameObject.SendMessage("OnClick");
		run(() => cards()[2].aniCom.playing == "Pai_1");
		wait(1.6f);
		Assert.Equal("+30 sp", tip.labelTip.text);
		run(() => marry.labelSP.text == "330" && marry.labelGold.text == "49400");

		// With no tries left on the server, closing the tip refreshes the count to a red 0 and
		// keeps the slots masked.
		server.marryTimes = 0;
		tip.close();
		run(() => marry.labelTimes.text.Contains("[FF0000]0"));
		Assert.True(marry.slotMask.activeSelf);
	}
}
