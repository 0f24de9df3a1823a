/*
 * Runs a guessing game where skills are traded in for SP. A check request leads to initMarry,
 * which resets the choice and rebuilds three bride cards. The player picks up to five skills in a
 * popup, and sureChoosed sums their recycle SP. setDouble toggles the double flag, and startGuess
 * reveals the cards. Picking a card sends the chosen skills, the double flag and whether the third
 * card was picked. When the reply comes, the cards flip and a result popup appears. Closing that
 * popup calls checkMarry again, which restarts the cycle from fresh server data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MarryScene : MonoBehaviour
{
    public UILabel labelGold;
    public UILabel labelSP;
    public GameObject[] skills;
    public UISprite[] skillIcons;
    public UILabel[] skillLevels;
    public UILabel labelTotalSP;
    public UILabel labelTotalGold;
    public UILabel labelTimes;
    public GameObject doubleSign;
    public GameObject guessTip;
    public GameObject guessStart;
    public GameObject guessButtons;
    public GameObject slotMask;
    public GameObject cardMask;

    /// <summary>
    /// Always three cards. Card 2 is built differently from the others: it gets allCost, and it is
    /// told how many skills are chosen.
    /// </summary>
    private View_BrideCard[] brides;

    /// <summary>
    /// IDs of the chosen player skills. They are handed back to the popup as the current selection
    /// and sent with the execute request.
    /// </summary>
    private List<long> choosedIndexes;
    /// <summary>
    /// Sum of recycleSP at each chosen skill's current level. It is recomputed from scratch every
    /// time the choice is confirmed.
    /// </summary>
    private int totalSP;
    private bool isDouble;
    /// <summary>
    /// The card that was clicked. It is kept so executeFinish can flip that card once the reply
    /// arrives.
    /// </summary>
    private int choosedIndex;
    
    //------------------------------------------------

    void OnEnable()
    {
        GameData.singleTon().registerEvent(CommandName.ActivityMarryCheckData, checkFinish);
        GameData.singleTon().registerEvent(CommandName.ActivityMarryExecuteData, executeFinish);
        GameData.singleTon().registerEvent(CommandName.playerData, refreshFortune);
    }

    void OnDisable()
    {
        GameData.singleTon().unregisterEvent(CommandName.ActivityMarryCheckData, checkFinish);
        GameData.singleTon().unregisterEvent(CommandName.ActivityMarryExecuteData, executeFinish);
        GameData.singleTon().unregisterEvent(CommandName.playerData, refreshFortune);
    }

    void Start()
    {
        checkMarry();

        refreshFortune();
    }

    private void refreshFortune()
    {
        labelSP.text = NounMapper.getShortNumber(GameData.singleTon().playerData.skillSpoint);
        labelGold.text = NounMapper.getShortNumber(GameData.singleTon().playerData.gold);
    }

    private void initMarry()
    {
        choosedIndexes = new List<long>();
        totalSP = 0;
        isDouble = false;
        choosedIndex = -1;

        for (int i = 0; i < skills.Length; i++)
        {
            skills[i].SetActive(false);
        }

        doubleSign.SetActive(isDouble);
        labelTotalSP.text = string.Format(Localization.instance.Get("Activity_MarryTotalSP"), totalSP);
        
        // NGUI colour tag: red when no tries are left, green otherwise.
        string tTimesColor = "[FF0000]";
        if (GameData.singleTon().activityMarryCheckData.times > 0)
        {
            tTimesColor = "[00FF00]";
        }
        string tOriginLabel = string.Format(Localization.instance.Get("Activity_MarryTimes"), tTimesColor + GameData.singleTon().activityMarryCheckData.times);
        string tExtraLabel = string.Format(Localization.instance.Get("Activity_MarryVipTimes"), GameData.singleTon().activityMarryCheckData.nextVIP, GameData.singleTon().activityMarryCheckData.nextVipTimes);
        // A next VIP level of 0 drops the extra VIP text, so only the tries line remains.
        if (GameData.singleTon().activityMarryCheckData.nextVIP == 0)
        {
            tExtraLabel = string.Empty;
        }
        labelTimes.text = tOriginLabel + tExtraLabel;

        // On later checks, the previous three cards are destroyed before new ones are built. On
        // the first check, brides is still null and nothing is destroyed.
        for (int i = 0; i < 3; i++)
        {
            if (brides != null)
            {
                Destroy(brides[i].gameObject);
            }
        }

        brides = new View_BrideCard[3];
        for (int i = 0; i < 3; i++)
        {
            brides[i] = NGUITools.AddChild(guessButtons, Resources.Load("View_UI/View_Activities/View_Marry/View_BrideCard") as GameObject).GetComponent<View_BrideCard>();
            brides[i].initView_BrideCard(i, i == 2, i == 2 ? GameData.singleTon().activityMarryCheckData.allCost : 0);
            // Places the cards at x = -150, 0 and 150.
            brides[i].transform.localPosition = new Vector3(-150 + 150 * i, 0, 0);                      
            brides[i].chooseEvent += executeMarry;
        }

        guessTip.SetActive(true);
        guessStart.SetActive(false);
        guessButtons.SetActive(false);

        // The slot mask is on when no tries are left.
        slotMask.SetActive(GameData.singleTon().activityMarryCheckData.times == 0);
        cardMask.SetActive(false);
    }

    private void openSkillChoose()
    {
        // Opens the skill popup with the current choice and a limit of 5. Its confirm event feeds
        // sureChoosed.
        View_SkillMultipleChoose tView = PopViewManager.openView_SkillMultipleChoose(choosedIndexes,5);                                                       
        tView.sureEvent += sureChoosed;
    }

    private void sureChoosed(List<long> pChoosedIndexes)
    {
        choosedIndexes = pChoosedIndexes;
        totalSP = 0;

        for (int i = 0; i < skills.Length; i++)
        {
            skills[i].SetActive(false);

            // Skill slots are filled in choice order, and slots beyond the number of chosen skills
            // stay hidden.
            if (i < choosedIndexes.Count)
            {
                skills[i].SetActive(true);
                PlayerSkill tPlayerSkill = PlayerSkillData.getPlayerSkillData(choosedIndexes[i]);
                SkillData tSkillPrototype = SkillPrototype.getSkillPrototype(GameData.singleTon().skillPrototype, tPlayerSkill.skillID);
                SkillGradeValue tSGV = SkillPrototype.getSkillGradeValueByGrade(tSkillPrototype, tPlayerSkill.skillLevel);
                skillIcons[i].spriteName = tSkillPrototype.iconName;
                skillLevels[i].text = tPlayerSkill.skillLevel.ToString();
                totalSP += tSGV.recycleSP;
            }
        }

        // Only the suffix changes: X4 when double, X2 otherwise. totalSP itself is not multiplied.
        if (isDouble)
        {
            labelTotalSP.text = string.Format(Localization.instance.Get("Activity_MarryTotalSP"), totalSP) + " X4";
        }
        else
        {
            labelTotalSP.text = string.Format(Localization.instance.Get("Activity_MarryTotalSP"), totalSP) + " X2";
        }
        // Gold cost is doubleCost times the number of skills. For example, 50 with 3 skills gives
        // 150. It does not depend on isDouble.
        labelTotalGold.text = (GameData.singleTon().activityMarryCheckData.doubleCost * choosedIndexes.Count).ToString();

        if (brides[2] != null)
        {
            brides[2].setTrickNumber(choosedIndexes.Count);
        }

        // Once at least one skill is chosen, the start prompt replaces the tip. The cards stay
        // hidden until startGuess shows them.
        if (choosedIndexes.Count > 0)
        {
            guessTip.SetActive(false);
            guessStart.SetActive(true);
            guessButtons.SetActive(false);
        }
        else
        {
            guessTip.SetActive(true);
            guessStart.SetActive(false);
            guessButtons.SetActive(false);
        }
    }

    private void setDouble()
    {
        isDouble = !isDouble;
        doubleSign.SetActive(isDouble);

        // Without any chosen skill, the label keeps the text from initMarry with no suffix. Only
        // the flag and its sign change.
        if (choosedIndexes.Count > 0)
        {
            if (isDouble)
            {
                labelTotalSP.text = string.Format(Localization.instance.Get("Activity_MarryTotalSP"), totalSP) + " X4";
            }
            else
            {
                labelTotalSP.text = string.Format(Localization.instance.Get("Activity_MarryTotalSP"), totalSP) + " X2";
            }
        }
    }

    private void startGuess()
    {
        guessTip.SetActive(false);
        guessStart.SetActive(false);
        guessButtons.SetActive(true);
        slotMask.SetActive(true);
    }

    private void checkMarry()
    {
        PopViewManager.showWaiting(true);
        ActivityMarryCheckDataHandler.requestActivityMarryCheckData();
    }

    private void checkFinish()
    {
        PopViewManager.showWaiting(false);
        initMarry();
    }

    private void executeMarry(int pIndex)
    {
        choosedIndex = pIndex;

        PopViewManager.showWaiting(true);

        // The last argument is true only for the third card.
        ActivityMarryExecuteDataHandler.requestActivityMarryExecuteData(choosedIndexes, isDouble, (pIndex == 2));


    }

    private void executeFinish()
    {
        PopViewManager.showWaiting(false);

        cardMask.SetActive(true);
        // The clicked card opens with Pai_1 if the guess was right, and with Pai_2 otherwise.
        brides[choosedIndex].open(GameData.singleTon().activityMarryExecuteData.isRight ? "Pai_1" : "Pai_2");
        StartCoroutine("delayOpenOthers");
    }

    private IEnumerator delayOpenOthers()
    {
        yield return new WaitForSeconds(0.5f);

        // When card 0 or 1 was clicked, the other card of that pair opens with the opposite sprite
        // and card 2 opens Pai_1. When card 2 was clicked, Random.Range(0, 10000) decides which of
        // the first two shows Pai_1: an even roll gives it to card 0.
        if (choosedIndex == 0)
        {
            brides[1].open(GameData.singleTon().activityMarryExecuteData.isRight?"Pai_2":"Pai_1");
            brides[2].open("Pai_1");
        }
        else if (choosedIndex == 1)
        {
            brides[0].open(GameData.singleTon().activityMarryExecuteData.isRight ? "Pai_2" : "Pai_1");
            brides[2].open("Pai_1");
        }
        else
        {
            bool tIsFirstRight = Random.Range(0, 10000) % 2 == 0;
            brides[0].open(tIsFirstRight ? "Pai_1" : "Pai_2");
            brides[1].open(tIsFirstRight ? "Pai_2" : "Pai_1");
        }

        yield return new WaitForSeconds(1);
        // After another second, a fortune tip shows the SP gained if the guess was right, or an
        // error popup if not. Closing either popup runs checkMarry, which rebuilds the screen.
        if (GameData.singleTon().activityMarryExecuteData.isRight)
        {
            BaseView tView = PopViewManager.showTipGetFortune(FortuneType.sp, GameData.singleTon().activityMarryExecuteData.gainedSP);
            tView.closeEvent += checkMarry;
        }
        else
        {
            BaseView tView = PopViewManager.showError(true, Localization.instance.Get("Activity_MarryGuessWrong"),false,false);
            tView.closeEvent += checkMarry;
        }      
    }  
}
