/*
 * Drives a roll-for-contribution activity in three server steps. A check request fetches the
 * remaining tries and, if a roll is already in progress, reopens the roll view. A result request
 * starts the reward cells rolling; after one second, the first bingoNumber cells stop as hits. An
 * execute request claims the reward, shows a fortune tip and resets the cells. lastBingoIndex
 * carries the hits across repeated result requests, so cells that already hit are never rolled
 * again. Gold and contribution labels follow their own data events.
 */
using UnityEngine;
using System.Collections;

public class DemandScene : MonoBehaviour
{
    public UILabel labelDemandTimes;
    public UILabel labelDemandTimes2;
    public UILabel labelNextVipTimes;
    public UILabel labelFreeTimes;
    public UILabel labelCost;
    public UILabel labelReward;
    public UILabel labelMultiple;
    public GameObject[] multiSign;
    public View_BanditCell[] rewards;
    public UILabel labelGold;
    public UILabel labelContribution;
    public GameObject checkPart;
    public GameObject detailPart;
    public GameObject demandMask;

    /// <summary>
    /// Index of the last reward cell that stopped as a hit, or -1 when there are none. For example,
    /// bingoNumber 2 sets it to 1, so the next roll only touches cells 2 and up.
    /// </summary>
    private int lastBingoIndex = -1;

    //================================================================

    void OnEnable()
    {
        GameData.singleTon().registerEvent(CommandName.ActivityDemandCheckData, checkFinish);
        GameData.singleTon().registerEvent(CommandName.ActivityDemandResultData, resultFinish);
        GameData.singleTon().registerEvent(CommandName.ActivityDemandExecuteData, executeFinish);
        GameData.singleTon().registerEvent(CommandName.playerData, refreshGold);
        GameData.singleTon().registerEvent(CommandName.playerContributionData, refreshContribution);

        refreshGold();
        // stopAll returns early until result data exists. Otherwise it stops the cells using the
        // stored result and resets the hit marker.
        stopAll();
        PlayerDataRequester.requestPlayerDataByCommand(CommandName.playerContributionData);
    }

    void OnDisable()
    {
        GameData.singleTon().unregisterEvent(CommandName.ActivityDemandCheckData, checkFinish);
        GameData.singleTon().unregisterEvent(CommandName.ActivityDemandResultData, resultFinish);
        GameData.singleTon().unregisterEvent(CommandName.ActivityDemandExecuteData, executeFinish);
        GameData.singleTon().unregisterEvent(CommandName.playerData, refreshGold);
        GameData.singleTon().unregisterEvent(CommandName.playerContributionData, refreshContribution);
    }

    void Start()
    {
        checkDemand();
        refreshGold();
        PlayerDataRequester.requestPlayerDataByCommand(CommandName.playerContributionData);
    }

    private void refreshGold()
    {
        labelGold.text = NounMapper.getShortNumber(GameData.singleTon().playerData.gold);
    }

    private void refreshContribution()
    {
        labelContribution.text = NounMapper.getShortNumber(GameData.singleTon().playerContributionData.currentContribution);
    }

    private void refreshTimes()
    {
        // NGUI colour tags are put in front of the number: red when no tries are left, green
        // otherwise.
        string tTimesColor = "[FF0000]";
        if (GameData.singleTon().activityDemandCheckData.timesLeft > 0)
        {
            tTimesColor = "[00FF00]";
        }
        labelDemandTimes.text = string.Format(Localization.instance.Get("Activity_DemandTimes"), tTimesColor + GameData.singleTon().activityDemandCheckData.timesLeft);
        labelDemandTimes2.text = labelDemandTimes.text;
        labelNextVipTimes.text = string.Format(Localization.instance.Get("Activity_DemandVipTimes"), "VIP" + GameData.singleTon().activityDemandCheckData.nextVipLevel, GameData.singleTon().activityDemandCheckData.nextTotalTimes);
    }

    private void checkDemand()
    {
        PopViewManager.showWaiting(true);
        ActivityDemandCheckDataHandler.requestActivityDemandCheckData();
    }

    private void changeResult()
    {
        PopViewManager.showWaiting(true);
        ActivityDemandResultDataHandler.requestActivityDemandResultData();
    }

    private void executeDemand()
    {
        PopViewManager.showWaiting(true);
        ActivityDemandExecuteDataHandler.requestActivityDemandExecuteData();
    }

    private void checkFinish()
    {
        PopViewManager.showWaiting(false);
        refreshTimes();

        // A next VIP level of 0 hides the VIP line. Nothing in this class turns it back on.
        if (GameData.singleTon().activityDemandCheckData.nextVipLevel==0)
        {
            labelNextVipTimes.gameObject.SetActive(false);
        }

        // If the server reports a roll in progress, the detail view opens straight away, just as a
        // fresh result would open it.
        if (GameData.singleTon().activityDemandCheckData.isInProcess)
        {
            showChangeResult();
        }
    }

    private void resultFinish()
    {
        PopViewManager.showWaiting(false);
        refreshTimes();
        showChangeResult();
    }

    private void showChangeResult()
    {
        checkPart.SetActive(false);
        detailPart.SetActive(true);

        ActivityDemandResultData tData = GameData.singleTon().activityDemandResultData;
        labelFreeTimes.text = string.Format( Localization.instance.Get("Activity_DemandFreeTimes"),tData.freeTimesLeft);
        labelCost.text = string.Format(Localization.instance.Get("Activity_DemandCost"), tData.goldCost);
        labelMultiple.text = string.Format(Localization.instance.Get("Activity_DemandMultiple"), tData.multiple);
        setMultiSign(GameData.singleTon().activityDemandResultData.multiple);

        // Only cells after the last hit roll again, so hits from earlier results stay shown.
        for (int i = 0; i < rewards.Length; i++)
        {
            if (i > lastBingoIndex)
            {
                rewards[i].startRolling();
            }
        }  

        // Exactly one of the two is visible: the free-try line while free tries remain, and the
        // gold cost line once they run out.
        labelFreeTimes.gameObject.SetActive(GameData.singleTon().activityDemandResultData.freeTimesLeft>0);
        labelCost.transform.parent.gameObject.SetActive(GameData.singleTon().activityDemandResultData.freeTimesLeft <= 0);

        // If some cells have not hit yet, input is masked and the cells stop after one second. If
        // every cell already hit, nothing rolls and the reward text is set at once.
        if (lastBingoIndex < rewards.Length-1)
        {
            demandMask.SetActive(true);
            // The coroutine is started by its name, so this string must match the name of
            // delayStop.
            StartCoroutine("delayStop");
        }
        else
        {
            // The total shown is gainedContribution multiplied by multiple. For example, 100 and 3
            // give 300.
            labelReward.text = string.Format(Localization.instance.Get("Activity_DemandRewards"), tData.gainedContribution, tData.multiple, tData.gainedContribution * tData.multiple);
        }
    }

    private IEnumerator delayStop()
    {
        yield return new WaitForSeconds(1);
        stopAll();
    }

    /// <summary>
    /// Stops every cell after the last hit, as a hit if its index is below bingoNumber and as a
    /// miss otherwise. For example, with lastBingoIndex 0 and bingoNumber 3, cells 1 and 2 hit,
    /// later cells miss, and lastBingoIndex becomes 2.
    /// </summary>
    private void stopAll()
    {
        if (GameData.singleTon().activityDemandResultData == null)
        {
            return;
        }

        demandMask.SetActive(false);

        ActivityDemandResultData tData = GameData.singleTon().activityDemandResultData;

        for (int i = 0; i < rewards.Length; i++)
        {
            if (i > lastBingoIndex)
            {
                if (i < tData.bingoNumber)
                {
                    rewards[i].stopRolling(true);
                }
                else
                {
                    rewards[i].stopRolling(false);
                }
            }
        }

        lastBingoIndex = GameData.singleTon().activityDemandResultData.bingoNumber - 1;

        labelReward.text = string.Format(Localization.instance.Get("Activity_DemandRewards"), tData.gainedContribution, tData.multiple, tData.gainedContribution * tData.multiple);
    }

    private void executeFinish()
    {
        PopViewManager.showWaiting(false);
        refreshTimes();
        showReward();
        
    }

    private void showReward()
    {
        // Goes back to the check view and clears every cell and the hit marker, so the next roll
        // starts from the first cell.
        checkPart.SetActive(true);
        detailPart.SetActive(false);

        for (int i = 0; i < rewards.Length; i++)
        {
            rewards[i].stopRolling(false);
        }

        lastBingoIndex = -1;
        setMultiSign(1);
       
        // The tip amount uses the same product as the reward label: gained contribution times
        // multiple. Contribution is then requested again to refresh the label.
        PopViewManager.showTipGetFortune(FortuneType.contribution, GameData.singleTon().activityDemandExecuteData.gainedContribution * GameData.singleTon().activityDemandExecuteData.multiple);
        PlayerDataRequester.requestPlayerDataByCommand(CommandName.playerContributionData);
    }

    /// <summary>
    /// Shows only the sign at pNumber - 1. For example, 3 shows multiSign[2]; a value outside 1 to
    /// Length shows none.
    /// </summary>
    private void setMultiSign(int pNumber)
    {
        for (int i = 0; i < multiSign.Length; i++)
        {
            multiSign[i].SetActive(false);

            if (i == pNumber - 1)
            {
                multiSign[i].SetActive(true);
            } 
        }
    }
}
