/*
 * Shows the gold tree activity. It requests the tree's state on start and fills the labels from
 * the reply, and shakeTree sends an execute request. Once the execute request completes, the same
 * labels are refreshed and a tip shows the gold won.
 */
using UnityEngine;

public class GoldTreeScene : MonoBehaviour
{
    public UILabel labelOwnGold;
    public UILabel labelChance;
    public UILabel labelCost;
    public UILabel labelDayLeft;
    

    //============================================

    void OnEnable()
    {
        Debug.LogWarning("---------------->");
        GameData.singleTon().registerEvent(CommandName.ActivityGoldTreeCheckData, checkFinish);
        GameData.singleTon().registerEvent(CommandName.ActivityGoldTreeExecuteData, executeFinish);
        refreshPlayerFortune();
    }

    void OnDisable()
    {
        GameData.singleTon().unregisterEvent(CommandName.ActivityGoldTreeCheckData, checkFinish);
        GameData.singleTon().unregisterEvent(CommandName.ActivityGoldTreeExecuteData, executeFinish);
    }

    void Start()
    {
        PopViewManager.showWaiting(true);
        ActivityGoldTreeCheckDataHandler.requestActivityGoldTreeCheckData();      
    }

    private void refreshPlayerFortune()
    {
        // Until the check reply arrives, the label shows the player's own gold in full.
        // checkFinish later replaces it with the shortened currentGold.
        labelOwnGold.text = GameData.singleTon().playerData.gold.ToString();
    }

    private void shakeTree()
    {
        PopViewManager.showWaiting(true);
        ActivityGoldTreeExecuteDataHandler.requestActivityGoldTreeExecuteData();
    }

    private void checkFinish()
    {
        PopViewManager.showWaiting(false);
        ActivityGoldTreeCheckData tData = GameData.singleTon().activityGoldTreeCheckData;
        labelOwnGold.text = NounMapper.getShortNumber(tData.currentGold);
        // The remaining chances are totalCount minus currentCount. For example, 5 and 2 give "3/5"
        // in yellow; when none are left, the label turns red.
        labelChance.text = (tData.totalCount - tData.currentCount)+"/"+tData.totalCount;
        labelChance.color = ((tData.totalCount - tData.currentCount) > 0 ? Color.yellow : Color.red);
        labelCost.text = tData.cost.ToString();
        labelDayLeft.text = tData.dayLeft + Localization.instance.Get("Time_Day");
    }

    private void executeFinish()
    {
        PopViewManager.showWaiting(false);
        checkFinish();
        PopViewManager.showTipGetFortune(FortuneType.gold, GameData.singleTon().activityGoldTreeExecuteData.rewardGold);
    }
}
