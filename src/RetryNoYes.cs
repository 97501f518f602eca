/*
 * Two-choice button in a dialog. selectNoYesType 0 closes the Return2TitleS dialog and goes back
 * to the previous scene, resuming the timer if that scene is STAGE. 1 saves, removes the menu and
 * returns to the title with Rumia's actions reset. Any other value does nothing but still latches
 * isPushed.
 */
using UnityEngine;

// --------------------------------------
// ボタンで選択を行う
// --------------------------------------

// ======================
// public class RetryNoYes
// ======================
public class RetryNoYes : ButtonCommon
{
    public int selectNoYesType = 0;
    
    // -------------------------------
    // 初期化
    // -------------------------------
    private void Start()
    {
        gObj = this.gameObject;
        spr = this.GetComponent<SpriteRenderer>();
        tf = this.GetComponent<Transform>();
        
        isSelected = false;
        isPushed = false;
        isVisible = true;
    }
    
    // -------------------------------
    // アップデート
    // -------------------------------
    private void FixedUpdate()
    {
        updateCursor();
        
        isPushing = checkPushed();
        if(isPushing && !isPushed)
        {
            clicked();
            isPushed = true;
        }
    }
    
    public void clicked()
    {
        switch(selectNoYesType)
        {
            // やっぱりリトライ
        case 0:
            GameItems.unseparateItem();
            
            // The message window and item list are moved only when the previous scene was not
            // START, the same test RetryButton.doRetryCommon uses.
            if(ThisGameGlobal.rumiaScenePrev != (int)ThisGameGlobal.SCENE.START)
            {
                StageMain_MenuObjects systemMassageWindow = Module_ThisGame.getGameObjectFromName("Stage_systemMassageWindow").GetComponent<StageMain_MenuObjects>();
                systemMassageWindow.setMovement(2, 5, 17, 0);
                
                StageMain_MenuObjects itemList = Module_ThisGame.getGameObjectFromName("ItemListGroup").GetComponent<StageMain_MenuObjects>();
                itemList.setMovement(8, 5, 17, 10);
            }
            
            Module_ThisGame.audioSE_Play("climb2", "SE2");
            ThisGameGlobal.rumiaScene = ThisGameGlobal.rumiaScenePrev;
            
            GameObject returnObj = Module_ThisGame.getGameObjectFromName("Return2TitleS");
            // DestroyImmediate removes the dialog within this call, not at the end of the frame.
            DestroyImmediate(returnObj);
            
            /*タイマー再開*/
            if(ThisGameGlobal.rumiaScene == (int)ThisGameGlobal.SCENE.STAGE) Timer_update.startTimer(Timer_update.latestTime);
            
            // rumiaScene was just restored from rumiaScenePrev, so the timer resumes from
            // latestTime only when returning to the stage itself.
            break;
            // タイトルへ戻る
        case 1:
            Module_ThisGame.audioSE_Play("climb2", "SE2");
            
            Debug.Log("タイトルへもどる");
            // TITLE is only an intermediate value; the case ends with rumiaScene at START.
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.TITLE;
            
            ThisGameGlobal.isGetTresureItemOnThisStage = false;
            ThisGameGlobal.isGetTresureItemOnThisMap = false;
            TresureItems_update.displayTresureItemList();
            
            GameItems.unseparateItem();
            
            // Saving happens after the treasure flags are cleared, so the saved state has both
            // flags false.
            Module_ThisGame.saveData(0);
            
            GameObject menuObj = Module_ThisGame.getGameObjectFromName("Scene_u_Menu");
            DestroyImmediate(menuObj);
            
            Module_ThisGame.return2Title();
            ControlRumia.resetAction(); //ステージで消費したアクションを復活
            ThisGameGlobal.isFailed = 0;
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.START;
            break;
        }
    }
};
