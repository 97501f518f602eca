/*
 * Holds the state and per-step helpers shared by the stage ending scripts: a delayed message,
 * click handling that dismisses it, a black fade-in and the return out of the ending. Subclasses
 * set updateMessageCount, displayMessageText and clickWaitTime, then call updateMessage,
 * checkClicked, their own executeNextCommand and updateBGBlack on each fixed step.
 * isMessageWaiting links the message that updateMessage opens to the click in checkClicked that
 * clears it.
 */
using UnityEngine;

public class EndingScene : MonoBehaviour
{
    public int updateMessageCount;
    public string displayMessageText = string.Empty;
    public int clickWaitTime;
    public int eventCount;
    public bool isMessageWaiting;
    public int waitTime;
    public int bgBlackUpdateCount;
    public SpriteRenderer bgBlackSpr;
    public Color bgBlackColor;
    public bool rollVisible;

    // Use this for initialization
    void Start()
    {
        eventCount = 0;
        ThisGameGlobal.rumiaScene = 0;
    }


    void FixedUpdate()
    {

    }


    public void updateMessage()
    {
        // Zero means no message is pending. With 10 set, the message opens on the tenth call, and
        // isMessageWaiting then holds the script until a click.
        if (updateMessageCount == 0)
        {
            return;
        }
        updateMessageCount--;
        if (updateMessageCount == 0)
        {
            Module_ThisGame.startPowerMessageForOpening(displayMessageText, 40, "MessageWindowLabel");
            isMessageWaiting = true;
            return;
        }
    }

    public void checkClicked()
    {
        //SEをならさないようにFlag状態に変更。
        if (clickWaitTime > 0)
        {
            clickWaitTime--;
            return;
        }

        // After an accepted click the counter is reset to 20 even when no message is waiting, so
        // input is ignored for the next 20 calls.
        if (clickWaitTime == 0 && ThisGameGlobal.isMouseSelection != false)
        {
            clickWaitTime = 20;
            if (isMessageWaiting)
            {
                Module_ThisGame.startPowerMessageMuteSE(" ", 120, "MessageWindowLabel");
                isMessageWaiting = false;
                return;
            }
        }
    }


    public void executeNextCommand()
    {

    }

    public void setFadeOut()
    {
        bgBlackSpr = Module_ThisGame.getSpriteRendererFromName("bg_black");
        bgBlackUpdateCount = 180;
        bgBlackColor = bgBlackSpr.color;
    }

    public void updateBGBlack()
    {
        if (bgBlackUpdateCount == 0)
        {
            return;
        }
        bgBlackUpdateCount--;
        // Color is a struct, so the copy is changed and written back on each step. Starting from
        // alpha 0, it reaches 1 after 50 of the 180 steps.
        bgBlackColor.a = bgBlackColor.a + 0.02f;
        bgBlackSpr.color = bgBlackColor;
    }

    public void returnToTitle()
    {
        // The next scene is loaded on top of the current one, so the ending's camera, roll and
        // stage objects are destroyed by name below.
        Application.LoadLevelAdditive("title");
        ControlRumia.resetAction();
        ThisGameGlobal.isFailed = 0;

        GameObject EndingMainCamera = Module_ThisGame.getGameObjectFromName("Ending_Main Camera");
        Destroy(EndingMainCamera);

        GameObject mainObj = Module_ThisGame.getGameObjectFromName("SceneEnding_Roll");
        Destroy(mainObj);

        GameObject backGroundObj = Module_ThisGame.getGameObjectFromName("GameScene_EndingStage");
        Destroy(backGroundObj);

    }

    public void returnToStageSelect()
    {
        Application.LoadLevelAdditive("selectMap");
        ControlRumia.resetAction();
        ThisGameGlobal.isFailed = 0;

        GameObject EndingMainCamera = Module_ThisGame.getGameObjectFromName("Ending_Main Camera");
        Destroy(EndingMainCamera);

        GameObject mainObj = Module_ThisGame.getGameObjectFromName("SceneEnding_Roll");
        Destroy(mainObj);

        GameObject backGroundObj = Module_ThisGame.getGameObjectFromName("GameScene_EndingStage");
        Destroy(backGroundObj);
    }

}
