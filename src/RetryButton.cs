/*
 * Restarts the current stage. doRetryCommon resets Rumia, items, dash, magic fruit, the timer, the
 * menu and start buttons, treasure flags and save data; it also destroys the stage object, reloads
 * its scene additively and arms retryUpdateCount. updateRetry, called each physics tick, counts
 * that down and on fixed ticks moves the new stage to the origin and removes the menu object.
 * FailedReturnToStage reuses doRetryCommon with its own countdown.
 */
using UnityEngine;

// ---------------------------------------
// リトライのインタフェースを管理
// ---------------------------------------

// =====================
// RetryButton
// =====================
public class RetryButton : ButtonCommon
{
    /// <summary>
    /// Ticks left in the post-retry sequence; 0 means idle, and doRetryCommon sets it to 10.
    /// </summary>
    public int retryUpdateCount;
    
    // ----------------
    // 初期化
    // ----------------
    private void Start()
    {
        gObj = this.gameObject;
        spr = this.GetComponent<SpriteRenderer>();
        tf = this.GetComponent<Transform>();
        
        isSelected = false;
        isPushed = false;
        isVisible = true;
        
        // When the previous scene was START the button is drawn at 0.2 alpha, and FixedUpdate then
        // skips hover and click.
        if(ThisGameGlobal.rumiaScenePrev == (int)ThisGameGlobal.SCENE.START)
        {
            Module_ThisGame.setColorFromObjectName(this.name, new Color(1.0f, 1.0f, 1.0f, 0.2f));
        }
    }
    
    // ----------------
    // アップデート
    // ----------------
    private void FixedUpdate()
    {
        if(waitTime > 0)
        {
            waitTime--;
            return;
        }
        
        // The countdown advances even while the button itself is not taking input.
        updateRetry();
        
        if(ThisGameGlobal.rumiaScenePrev == (int)ThisGameGlobal.SCENE.START)
            return;
        
        updateCursor();
        
        isPushing = checkPushed();
        if(isPushing && !isPushed)
        {
            if(ThisGameGlobal.isFailed != 0)
                return;
            doRetry();
            Debug.Log("retry!");
            isPushed = true;
        }
    }
    
    // ----------------
    // Retryの更新処理
    // ----------------
    public void updateRetry()
    {
        if(retryUpdateCount == 0)
            return;
        
        retryUpdateCount--;
        // The value is decremented before the switch, so starting from 10, case 7 fires on the
        // third tick after a retry and case 5 on the fifth.
        switch(retryUpdateCount)
        {
        case 7:
            {
                string stageName = StageControl.getStageName(ThisGameGlobal.rumiaStageNum);
                Module_ThisGame.setTransformFromName(stageName, new Vector2(0, 0));
            }
            break; 
        case 5:
            GameObject menuObj = Module_ThisGame.getGameObjectFromName("Scene_u_Menu");
            Destroy(menuObj);
            break;
        }
    }
    
    // --------------
    // Retry開始
    // --------------
    public void doRetry()
    {   
        doRetryCommon();
        
        ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.START;
    }
    
    public void doRetryCommon()
    {   
        /*ステージを再構築*/
        ControlRumia.resetAction();
        ControlRumia.setStartPosition(ThisGameGlobal.rumiaStageNum);
        
        // The old stage object, named by StageControl for rumiaStageNum, is destroyed before the
        // same stage scene is loaded again further down.
        Destroy(Module_ThisGame.getGameObjectFromName(StageControl.getStageName(ThisGameGlobal.rumiaStageNum)));//Initialize
        
        /*アイテムの位置再構築*/
        GameItems.initItemPosition();
        
        /*リミアの表示状態を初期化*/
        GameObject rumiaDuplicationObj = Module_ThisGame.getGameObjectFromName("CharacterRumia_Duplicate");
        rumiaDuplicationObj.SetActive(false);
        
        /*ダッシュボタン初期化*/
        GameObject dashBtnObj = Module_ThisGame.getGameObjectFromName("DashTimerUpdate");
        if(dashBtnObj)
            Destroy(dashBtnObj);
        ThisGameGlobal.isDash = false;
        
        /*魔法の実を初期化*/
        ThisGameGlobal.isMagicFruit = false;
        GameObject fruitEffect = Module_ThisGame.getGameObjectFromName("EffectLight4");
        fruitEffect.SetActive(false);
        
        /*タイマーを初期化*/
        Timer_update.stopTimer(120);
        Timer_update.resetTimer(StageControl.getTimeLimitOnStage(ThisGameGlobal.rumiaStageNum));
        
        /*ステージ開始ボタンのインタフェース状態を初期化*/
        ButtonCommon menu = Module_ThisGame.getGameObjectFromName("Stage_menuIcon").GetComponent<ButtonCommon>();
        menu.isPushed = false;
        menu.isSelected = false;
        menu.isVisible = true;
        menu.waitTime = 20;
        menu.isPushing = false;
        
        menu.setVisible(2);
        
        // LoadLevelAdditive adds the stage scene without unloading the current one; updateRetry
        // moves the new stage object to the origin a few ticks later.
        Application.LoadLevelAdditive(StageControl.getStageSceneName(ThisGameGlobal.rumiaStageNum));
        
        ThisGameGlobal.isDisplayItemDescription = StageControl.setVisibleItemDescription(ThisGameGlobal.rumiaStageNum);
        retryUpdateCount = 10;
        
        Module_ThisGame.audioSE_Play("messageStepSE", "SE");
        
        /*ステージ開始ボタンのインタフェース状態を初期化*/
        changeEnable2StartButton();
        
        ThisGameGlobal.isFailed = 0;
        
        if(ThisGameGlobal.isGetTresureItemOnThisStage)
        {
            // If a treasure was taken on this stage, its entry in isGetTresureItems at
            // isGetTresureItemNum is cleared again, undoing the pickup.
            ThisGameGlobal.isGetTresureItems[ThisGameGlobal.isGetTresureItemNum] = false;
        }
        ThisGameGlobal.isGetTresureItemOnThisStage = false;
        TresureItems_update.displayTresureItemList();
        
        // This test must read rumiaScenePrev before it is overwritten with TITLE below. Only when
        // the previous scene was not START are the message window and item list moved and the
        // items unseparated.
        if(ThisGameGlobal.rumiaScenePrev != (int)ThisGameGlobal.SCENE.START)
        {
            StageMain_MenuObjects systemMassageWindow = Module_ThisGame.getGameObjectFromName("Stage_systemMassageWindow").GetComponent<StageMain_MenuObjects>();
            systemMassageWindow.setMovement(2, 5, 17, 0);
            
            GameItems.unseparateItem();
            StageMain_MenuObjects itemList = Module_ThisGame.getGameObjectFromName("ItemListGroup").GetComponent<StageMain_MenuObjects>();
            itemList.setMovement(8, 5, 17, 10);
        }
        GameItems.resetDisplayDescription();
        ThisGameGlobal.rumiaScenePrev = (int)ThisGameGlobal.SCENE.TITLE;
        
        /*リミアを初期化*/
        ControlRumia.resetRumia();
        
        Module_ThisGame.saveData(0);
    }
    
    // ------------------------
    // 開始ボタンの有効化
    // ------------------------
    public void changeEnable2StartButton()
    {
        // Sets rumiaScene to START and resets the input flags of this button, the menu icon and
        // the Stage_EffectStart button. It also activates Stage_EffectStart and start_balloon.
        ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.START;
        
        isSelected = false;
        isPushing = false;
        isPushed = false;
        isVisible = true;
        
        ButtonCommon btn = Module_ThisGame.getGameObjectFromName("Stage_menuIcon").GetComponent<ButtonCommon>();
        btn.isPushed = false;
        btn.isVisible = true;
        btn.isPushing = false;
        btn.isSelected = false;
        // This runs after doRetryCommon set the menu icon's waitTime to 20, so the icon is left
        // with a 10-tick wait.
        btn.waitTime = 10;
        
        Module_ThisGame.getGameObjectFromName("Stage_EffectStart").active = true;
        Module_ThisGame.getGameObjectFromName("start_balloon").active = true;
        ButtonCommon startBtn = Module_ThisGame.getGameObjectFromName("Stage_EffectStart").GetComponent<ButtonCommon>();
        startBtn.isSelected = false;
        startBtn.isPushed = false;
        startBtn.isPushing = false;
        startBtn.isVisible = true;
        // The start button ignores input for 30 ticks.
        startBtn.waitTime = 30;
    }
};
