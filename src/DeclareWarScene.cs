/*
 * Shows the declare-war activity. It requests the activity state on start, and sends an execute
 * request when declare is called. Both replies are handled by checkFinish, which reads the state
 * from activityDeclareWarCheckData.
 */
using UnityEngine;


public class DeclareWarScene : MonoBehaviour
{
    public GameObject declarePart;
    public GameObject notYetPart;
    public GameObject donePart;
    public GameObject getPart;

    void OnEnable()
    {
        GameData.singleTon().registerEvent(CommandName.ActivityDeclareWarCheckData, checkFinish);
        GameData.singleTon().registerEvent(CommandName.ActivityDeclareWarExecuteData, checkFinish);
    }

    void OnDisable()
    {
        GameData.singleTon().unregisterEvent(CommandName.ActivityDeclareWarCheckData, checkFinish);
        GameData.singleTon().unregisterEvent(CommandName.ActivityDeclareWarExecuteData, checkFinish);
    }

    void Start()
    {
        PopViewManager.showWaiting(true);
        ActivityDeclareWarCheckDataHandler.requestActivityDeclareWarCheckData();      
    }

    private void declare()
    {
        PopViewManager.showWaiting(true);
        ActivityDeclareWarExecuteDataHandler.requestActivityDeclareWarExecuteData();
    }

    /// <summary>
    /// All four parts are hidden first, then at most one is shown. The state value 1101 shows
    /// notYetPart, 1102 shows donePart, 1103 shows declarePart and 1104 shows getPart. Any other
    /// value leaves all four parts hidden.
    /// </summary>
    private void checkFinish()
    {
        PopViewManager.showWaiting(false);

        int tState = GameData.singleTon().activityDeclareWarCheckData.state;

        declarePart.SetActive(false);
        notYetPart.SetActive(false);
        donePart.SetActive(false);
        getPart.SetActive(false);

        if (tState == 1101)
        {
            notYetPart.SetActive(true);
        }
        else if (tState == 1102)
        {
            donePart.SetActive(true);
        }
        else if (tState == 1103)
        {
            declarePart.SetActive(true);
        }
        else if (tState == 1104)
        {
            getPart.SetActive(true);
           
        }
    }

    private void exit()
    {
        GameData.singleTon().currentSceneMgr.loadScene("land_0");
    }
}
