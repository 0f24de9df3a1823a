/*
 * Runs the cooking screen, where the player picks a seated hero and a wine and then asks the
 * server to cook. Start builds one hero cell per taken seat and requests the wine list. The reply
 * arrives through the ActivityCookCheckData event, which fills wineTable through the
 * OWTableViewDelegate methods and selects the first wine. heroID and currentIndex hold the current
 * choice of hero and wine, and excuteCook sends both. When cooking finishes, the wine list is
 * rebuilt and selection restarts at the first wine. A change to player hero data only redraws the
 * hero cells and details.
 */
using UnityEngine;
using System.Collections.Generic;

public class CookScene : MonoBehaviour,OWTableViewDelegate
{
    public UIImageButton chooseButton;
    public GameObject givePart;
    public TweenPosition heroBoardTweenPos;
    public OWTableView wineTable;
    public Transform[] armyHeroPositions;
    public UILabel labelName;
    public UISprite spriteHeroIcon;
    public UILabel labelLevel;
    public UILabel labelEXP;
    public UISlider sliderExp;
    public StarSignView starSign;
    public GameObject emptySign;

    /// <summary>
    /// Holds one cell per taken seat. Each cell's index is its seat order, which chooseHero turns
    /// back into a hero.
    /// </summary>
    private List<ArmyHeroCell> heros;
    private List<WineData> wines;

    /// <summary>
    /// Stays -1 until a hero is chosen. While it is -1, refreshHeroInformation updates only the
    /// seat cells and leaves the detail panel alone.
    /// </summary>
    private int heroID = -1;
    /// <summary>
    /// Index of the selected wine in both wines and wineTable's cells, or -1 when none is selected.
    /// </summary>
    private int currentIndex = -1;

    //======================================================

    void OnEnable()
    {
        GameData.singleTon().registerEvent(CommandName.playerHeroData, refreshHeroInformation);
        GameData.singleTon().registerEvent(CommandName.ActivityCookCheckData, refreshWineList);
        GameData.singleTon().registerEvent(CommandName.ActivityCookExecuteData,excuteFinish);
    }

    void OnDisable()
    {
        GameData.singleTon().unregisterEvent(CommandName.playerHeroData, refreshHeroInformation);
        GameData.singleTon().unregisterEvent(CommandName.ActivityCookCheckData, refreshWineList);
        GameData.singleTon().unregisterEvent(CommandName.ActivityCookExecuteData, excuteFinish);
    }

    void Start ()
    {
        heros = new List<ArmyHeroCell>();

        // armyHeroPositions must have at least as many entries as there are taken seats, since
        // each cell copies the local position of its seat.
        for (int i = 0; i < ArrangeData.getTakenSeatCount(); i++)
        {
            ArmyHeroCell tHero = NGUITools.AddChild(heroBoardTweenPos.gameObject, Resources.Load("View_UI/View_Activities/View_Cook/ArmyHeroCell") as GameObject).GetComponent<ArmyHeroCell>();
            tHero.transform.localPosition = armyHeroPositions[i].localPosition;
            tHero.index = i;
            tHero.chooseEvent += chooseHero;
            heros.Add(tHero); 
        }

        refreshHeroInformation();

        // The waiting popup stays up until refreshWineList hides it when the check data arrives.
        PopViewManager.showWaiting(true);
        ActivityCookCheckDataHandler.requestActivityCookCheckData();

    }

    private void  refreshHeroInformation()
    {
        for (int i = 0; i < ArrangeData.getTakenSeatCount(); i++)
        {
            ArrangeHero tArrangeHero = ArrangeData.getArrangeHeroByOrder(i);
            heros[i].configArmyHeroCell(tArrangeHero.heroId);
        }

        if (heroID == -1)
        {
            return;
        }

        PlayerHero tHeroData = PlayerHeroData.getPlayerHeroData(GameData.singleTon().playerHeroData, heroID);
        HeroData tPrototype = HeroPrototype.getHeroPrototype(GameData.singleTon().heroPrototype, heroID);

        // The EXP needed for the hero's current level comes from the hero prototype's expID. It is
        // used both for the label and for the bar.
        int tNowLevelExp = ExpPrototype.getExpByIDAndLevel(tPrototype.expID, tHeroData.heroLevel);

        labelName.text = tHeroData.heroFinalName;
        labelName.color = NounMapper.getColorByQuality(tPrototype.quality);
        labelName.effectColor = UsefulMath.getColorByFactor(labelName.color, 0.8f);
        spriteHeroIcon.atlas = ResourceLoader.loadAtlasByItemType(ItemType.hero);
        spriteHeroIcon.spriteName = tPrototype.imageName;
        labelLevel.text =  "Lv." + tHeroData.heroLevel;
        labelEXP.text = tHeroData.exp + "/" + tNowLevelExp;
        // Guards against dividing by zero. For example, exp 30 with 120 needed gives a bar of
        // 0.25; 0 needed gives an empty bar.
        if (tNowLevelExp == 0)
        {
            sliderExp.sliderValue = 0;
        }
        else
        {
            sliderExp.sliderValue = (float)tHeroData.exp / (float)tNowLevelExp;
        }

        starSign.setStarNumber(tPrototype.quality);
    }

    private void refreshWineList()
    {
        PopViewManager.showWaiting(false);

        wines = GameData.singleTon().activityCookCheckData.wines;

        if (wines.Count > 0)
        {
            chooseButton.setImageName("button_1", "button_1_liang");
            chooseButton.GetComponent<UIButtonMessage>().enabled = true;
            wineTable.setDelegate(this);
            wineTable.reloadData();
            // Resetting to -1 before chooseWine(0) keeps chooseWine from deselecting through the
            // old index. After the table reloads, that index could exceed the new number of cells.
            currentIndex = -1;
            chooseWine(0);
        }
        else
        {
            // With no wines, the button gets the off images and stops sending its message. The
            // table still reloads, so it shows the zero rows that numberOfCellInTableView reports.
            chooseButton.setImageName("button_1_off", "button_1_off");
            chooseButton.GetComponent<UIButtonMessage>().enabled = false;
            wineTable.setDelegate(this);
            wineTable.reloadData();
        }

        emptySign.SetActive(wines.Count <= 0);

    }

    private void showHeroBoard()
    {
        heroBoardTweenPos.enabled = true;
        heroBoardTweenPos.Play(true);
    }

    private void hideHeroBoard()
    {
        heroBoardTweenPos.Play(false);
    }

    private void chooseHero(int pIndex)
    {
        hideHeroBoard();
        givePart.SetActive(true);
        // pIndex is the seat order from the cell's event. The hero in that seat becomes the one
        // whose details are shown and the one sent with the cook request.
        ArrangeHero tHero = ArrangeData.getArrangeHeroByOrder(pIndex);
        heroID = tHero.heroId;
        refreshHeroInformation();
    }

    private void chooseWine(int pIndex)
    {
        WineCell tChoosedItem = null;

        // Deselects the previously chosen cell first, so at most one wine cell shows as chosen.
        if (currentIndex != -1)
        {
            tChoosedItem = (WineCell)wineTable.getCells()[currentIndex];

            tChoosedItem.setChoosed(false);
        }

        currentIndex = pIndex;
        tChoosedItem = (WineCell)wineTable.getCells()[currentIndex];

        tChoosedItem.setChoosed(true);
    }

    private void excuteCook(string pModeStr)
    {
        // With an empty list, an error popup is shown and no request is sent.
        if (wines.Count <= 0)
        {
            PopViewManager.showError(true,Localization.instance.Get("Activity_NoMoreWin"),false,false);
            return;
        }

        PopViewManager.showWaiting(true);
        // Sends the chosen hero, the level of the selected wine, and the mode parsed from the
        // string argument. int.Parse throws if the text is not a number.
        ActivityCookExecuteDataHandler.requestActivityCookExecuteData(heroID, wines[currentIndex].wineLevel, int.Parse(pModeStr));
    }

    private void excuteFinish()
    {
        PopViewManager.showWaiting(false);

        GameData.singleTon().currentSoundMgr.playSystemSound(SystemSoundType.System_CookFinish);
        // Rebuilds the wine table and selects its first wine again.
        refreshWineList();
    }

    private void exit()
    {
        GameData.singleTon().currentSceneMgr.loadScene("land_0");
    }

    //=====================TableView==============================
    public int numberOfCellInTableView(UITable table)
    {
        return wines.Count;
    }

    public OWTableViewCell configCellAtIndex(UITable table, int index)
    {
        WineCell tWineCell = NGUITools.AddChild(table.gameObject, Resources.Load("View_UI/View_Activities/View_Cook/WineCell") as GameObject).GetComponent<WineCell>();
        // Each cell's chosen event reports its index back to chooseWine. That index matches both
        // wines and getCells().
        tWineCell.configWineCell(wines[index].wineLevel,wines[index].exp);
        tWineCell.chooseEvent += chooseWine;
        return tWineCell;
    }
}
