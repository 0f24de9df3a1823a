/*
 * Runs the activity hub screen. On start it marks the player as in an activity, hides entries the
 * player cannot use yet, and opens the activity whose index is stored in GameData. It then scrolls
 * the entry table to one end and refreshes the notification badges. checkAvailable must run before
 * scroll events arrive, because it sets isFixed, which setSigns reads to decide whether the left
 * and right arrows react to scrolling. The manager registers itself in GameData as
 * currentActivityMgr, so code elsewhere can call its public methods.
 */
using UnityEngine;

public class ActivityManager : MonoBehaviour
{
    public GameObject root;

    /// <summary>
    /// Badge objects by position. Index 0 follows data tasks, 1 follows stage tasks, and 2 to 6
    /// follow GameData flags. The parents of entries 2, 3, 7 and 8 are the table entries that
    /// checkAvailable may hide, so the array needs at least 9 elements.
    /// </summary>
    public GameObject[] notifications;
 
    public GameObject[] activities;                //活动列表
    public GameObject[] activityUIs;                //if no uis just leave it null

    /// <summary>
    /// Holds the highlight for each activity, indexed like activities. Unlike activities and
    /// activityUIs, every entry here must be non-null, because chooseActivityByStr calls SetActive
    /// on it without a check.
    /// </summary>
    public GameObject[] choosedSigns;

    public OWTableView activityTable;

    public GameObject leftSign;
    public GameObject rightSign;

    /// <summary>
    /// Set once by checkAvailable when few entries remain. After that, setSigns ignores scrolling
    /// and the arrows stay hidden.
    /// </summary>
    private bool isFixed;
    
    /// <summary>
    /// A value of -1 means nothing is selected yet, so the first chooseActivityByStr call has
    /// nothing to hide.
    /// </summary>
    private int currentIndex = -1;

    //=================================================

    void Start ()
    {
        PopViewManager.uiRoot = root;

        GameData.singleTon().isInGame = false;
        GameData.singleTon().isInActivity = true;

        checkAvailable();
        
        GameData.singleTon().currentActivityMgr = this;
        
        // The index goes through a string because chooseActivityByStr parses it back with
        // int.Parse. That call throws on text that is not a number.
        chooseActivityByStr(GameData.singleTon().activityIndex.ToString());
        
        activityTable.onScrollValue += setSigns;

        // An index below 5 starts the table at scroll position 0; any other index starts it at 1.
        // For example, activityIndex 6 gives setScroll(1, false).
        if (GameData.singleTon().activityIndex < 5)
        {
            activityTable.setScroll(0, false);
        }
        else
        {
            activityTable.setScroll(1, false);
        }

        showNotificationSigns();
    }

    /// <summary>
    /// Each badge mirrors one task check or GameData flag, and the method sets every badge both on
    /// and off. It can therefore be called again at any time to resync the badges.
    /// </summary>
    public void showNotificationSigns()
    {
        if (PlayerTaskData.hasNew(TaskShowType.dataTask))
        {
            notifications[0].SetActive(true);
        }
        else
        {
            notifications[0].SetActive(false);
        }

        if (PlayerTaskData.hasNew(TaskShowType.stageTask))
        {
            notifications[1].SetActive(true);
        }
        else
        {
            notifications[1].SetActive(false);
        }

        if (GameData.singleTon().hasShakeTime)
        {
            notifications[2].SetActive(true);
        }
        else
        {
            notifications[2].SetActive(false);
        }

        if (GameData.singleTon().hasShootTime)
        {
            notifications[3].SetActive(true);
        }
        else
        {
            notifications[3].SetActive(false);
        }

        if (GameData.singleTon().hasVisitTime)
        {
            notifications[4].SetActive(true);
        }
        else
        {
            notifications[4].SetActive(false);
        }

        if (GameData.singleTon().hasWarToDeclare)
        {
            notifications[5].SetActive(true);
        }
        else
        {
            notifications[5].SetActive(false);
        }

        if (GameData.singleTon().hasMoreWine)
        {
            notifications[6].SetActive(true);
        }
        else
        {
            notifications[6].SetActive(false);
        }
    }

    private void checkAvailable()
    {
        // Starts at the badge count (one entry a badge) and drops one per hidden entry. With 9
        // badges and a level 8 player, 9 - 2 = 7 entries remain.
        int tNumber = notifications.Length;

        if (GameData.singleTon().activityGoldTreeCheckData == null || GameData.singleTon().activityGoldTreeCheckData.dayLeft<=0)
        {
            notifications[2].transform.parent.gameObject.SetActive(false);
            tNumber--;
        }

        if (GameData.singleTon().activityShootRewardCheckData == null || !GameData.singleTon().activityShootRewardCheckData.isOpen)
        {
            notifications[3].transform.parent.gameObject.SetActive(false);
            tNumber--;
        }

        if (GameData.singleTon().playerData.playerLevel < 10)
        {
            notifications[7].transform.parent.gameObject.SetActive(false);
            tNumber--;
        }
        if (GameData.singleTon().playerData.playerLevel < 15)
        {
            notifications[8].transform.parent.gameObject.SetActive(false);
            tNumber--;
        }

        // With five or fewer visible entries, both arrows are hidden, dragging is turned off, and
        // isFixed stops setSigns from showing the arrows again.
        if (tNumber <= 5)
        {
            isFixed = true;
            leftSign.SetActive(false);
            rightSign.SetActive(false);
            activityTable.enableDrag(false);
        }
        
        // Asks the table to lay out its entries again, so the entries hidden above leave no gaps.
        activityTable.table.repositionNow = true;
    }
    
    /// <summary>
    /// Hides the object, UI and highlight of the previous selection before showing those of the
    /// parsed index. Null entries in activities or activityUIs are skipped.
    /// </summary>
    private void chooseActivityByStr(string pActivityIndexStr)
    {
        if (currentIndex != -1)
        {
            if (activities[currentIndex] != null)
            {
                activities[currentIndex].SetActive(false);
            }
            
            if (activityUIs[currentIndex] != null)
            {
                activityUIs[currentIndex].SetActive(false);
            }

            choosedSigns[currentIndex].SetActive(false);
        }

        currentIndex = int.Parse(pActivityIndexStr);
        
        if (activities[currentIndex] != null)
        {
            activities[currentIndex].SetActive(true);
        }
        if (activityUIs[currentIndex] != null)
        {
            activityUIs[currentIndex].SetActive(true);
        }
        choosedSigns[currentIndex].SetActive(true);
    }

    /// <summary>
    /// pValue is the table's scroll fraction. The left arrow hides below 0.001 and the right arrow
    /// hides above 0.999. For example, 0.0005 hides the left arrow and shows the right one, while
    /// 0.5 shows both.
    /// </summary>
    private void setSigns(float pValue)
    {
        if (isFixed)
        {
            return;
        }
        if (pValue < 0.001f)
        {
            leftSign.SetActive(false);
        }
        else
        {
            leftSign.SetActive(true);
        }

        if (pValue > 0.999f)
        {
            rightSign.SetActive(false);
        }
        else
        {
            rightSign.SetActive(true);
        }
    }

    public View_DailyTaskList openView_DailyTaskList()
    {
        // Creates the daily task list under root from a Resources prefab and initialises it. The
        // view is returned so the caller can work with it further.
        View_DailyTaskList tView = NGUITools.AddChild(root, Resources.Load("View_UI/View_DailyTask/View_DailyTaskList") as GameObject).GetComponent<View_DailyTaskList>();
        tView.initView();
        return tView;
    }

    //=================================================

    private void exit()
    {
        // Clears the in-activity flag before loading land_0, so the flag is not still set once the
        // player is back on land.
        GameData.singleTon().isInActivity = false;
        GameData.singleTon().currentSceneMgr.loadScene("land_0");
    }
}
