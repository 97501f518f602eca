/*
 * Two-choice button in the return-to-stage-select dialog. selectNoYesType 0 closes the dialog,
 * restores the previous scene and holds the retry and sound/help buttons idle. 1 clears the
 * treasure flags, saves and starts a 70-tick sequence in updateFadeInOut that fades to black,
 * removes the menu and stage, loads selectMap and finally destroys the dialog. It has its own
 * updateCursor and setVisible, which show hover through alpha.
 */
using UnityEngine;

// --------------------------------------
// ボタンで選択を行う
// --------------------------------------

// ======================
// public class StageSelectForNoYes
// ======================
public class StageSelectForNoYes : ButtonCommon
{
    public int selectNoYesType = 0;
    /// <summary>
    /// Ticks left in the stage-select transition; while it is above 0, FixedUpdate only runs
    /// updateFadeInOut.
    /// </summary>
    public int bgUpdateCount;
    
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
        
        // Clicks are ignored for the first 20 ticks after the dialog appears.
        waitTime = 20;
    }
    
    // -------------------------------
    // アップデート
    // -------------------------------
    private void FixedUpdate()
    {
        /*次のシーン移行中*/
        if(bgUpdateCount > 0)
        {
            updateFadeInOut();
            return;
        }
        
        // Hover is tracked before the wait check, so the button highlights during the wait even
        // though clicks are not read.
        updateCursor();
        
        if(waitTime > 0)
        {
            waitTime--;
            return;
        }
        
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
            // やっぱりステージ選択に戻らない
        case 0:
            RetryButton retry = Module_ThisGame.getGameObjectFromName("retryButton").GetComponent<RetryButton>();
            // The retry button and the three setting buttons get a 30-tick wait, so they take no
            // input right after the dialog closes.
            retry.waitTime = 30;
            
            Module_ThisGame.audioSE_Play("climb2", "SE2");
            ThisGameGlobal.rumiaScene = ThisGameGlobal.rumiaScenePrev;
            
            // The dialog object is looked up as Return2TitleS and removed within this call.
            GameObject returnObj = Module_ThisGame.getGameObjectFromName("Return2TitleS");
            DestroyImmediate(returnObj);
            
            ButtonCommon setBtn = Module_ThisGame.getGameObjectFromName("menu_bgm_on").GetComponent<SettingMusic>();
            setBtn.waitTime = 30;
            
            setBtn = Module_ThisGame.getGameObjectFromName("menu_se_on").GetComponent<SettingMusic>();
            setBtn.waitTime = 30;
            
            setBtn = Module_ThisGame.getGameObjectFromName("menu_hint").GetComponent<SettingHelp>();
            setBtn.waitTime = 30;
            
            /*タイマー再開*/
            if(ThisGameGlobal.rumiaScene == (int)ThisGameGlobal.SCENE.STAGE) Timer_update.startTimer(Timer_update.latestTime);
            break;
            
            // ステージ選択へ戻る
        case 1:
            // Set first; the transition itself starts on the next tick, since FixedUpdate checks
            // bgUpdateCount before reading input.
            bgUpdateCount = 70;
            
            Module_ThisGame.audioSE_Play("climb2", "SE2");
            
            Debug.Log("ステージセレクトへもどる");
            // TITLE is replaced by START in the same call; the map sets its own scene once loaded.
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.TITLE;
            
            ThisGameGlobal.isGetTresureItemOnThisStage = false;
            ThisGameGlobal.isGetTresureItemOnThisMap = false;
            
            TresureItems_update.displayTresureItemList();
            
            // unseparateItem is called with true here, unlike the other return paths.
            GameItems.unseparateItem(true);
            
            Module_ThisGame.saveData(0);
            
            ControlRumia.resetAction(); //ステージで消費したアクションを復活
            ThisGameGlobal.isFailed = 0;
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.START;
            break;
        }
    }
    
    // ---------------------
    // 背景の値を更新する
    // ---------------------
    public void updateFadeInOut()
    {
        // The switch runs before the decrement. Starting from 70, the black wall appears on the
        // first tick, the menu and stage are removed and selectMap loaded on the 21st, and the
        // dialog is destroyed on the 70th, after which bgUpdateCount is 0.
        switch(bgUpdateCount)
        {
        case 70:
            Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");
            break;
        case 50:
            /*前の画面をおろす*/
            GameObject menu_bg = Module_ThisGame.getGameObjectFromName("Scene_u_Menu");
            DestroyImmediate(menu_bg);
            
            /*ステージ破棄*/
            Module_ThisGame.deleteStage();
            
            ThisGameGlobal.isMouseSelection = false;
            
            Application.LoadLevelAdditive("selectMap");
            break;
        case 1:
            Module_ThisGame.audioSE_Play("climb2", "SE2");
            
            GameObject returnObj = Module_ThisGame.getGameObjectFromName("Return2TitleS");
            DestroyImmediate(returnObj);
            break;
        }
        bgUpdateCount--;
    }
    
    /// <summary>
    /// Returns early while hidden, while a selection object is active, or while pushing or pushed.
    /// Selection is shown with setVisible: 1 on entering this object and 2 on leaving it. Only
    /// losing the pointer altogether also plays the b_070 sound.
    /// </summary>
    public void updateCursor(bool _visible = true)
    {
        if(!isVisible)
            return;
        
        if(ThisGameGlobal.isSelectionObject)
            return;
        
        if(isPushing)
            return;
        
        if(isPushed)
            return;
        
        if(ThisGameGlobal.collid2d)
        {
            if(ThisGameGlobal.collid2d.gameObject == gObj)
            {
                if(!isSelected && _visible)
                {
                    setVisible(1);
                }
                isSelected = true;
            }
            else
            {
                if(isSelected && _visible)
                {
                    setVisible(2);
                }
                isSelected = false;
            }
            return;
        }
        
        if(isSelected && _visible)
        {
            Module_ThisGame.audioSE_Play("b_070", "SE");
            setVisible(2);
        }
        isSelected = false;
    }
    
    // -------------------------------
    // 不透明度の変更
    // -------------------------------
    public void setVisible(int _visible)
    {
        Color color = new Color(1, 1, 1, 1);
        
        // 1 is the hover look at half alpha, as on the other dialog's buttons; 2 is the normal look.
        color.a = _visible == 1 ? 0.5f : 1;
        // Any call also marks the button visible again.
        isVisible = true;
        spr.color = color;
    }
};
