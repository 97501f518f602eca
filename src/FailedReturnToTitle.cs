/*
 * Return-to-title button shown after a failure. It stays inactive while rumiaScene is STAGE, and a
 * click removes the time-up control, resets Rumia's actions, returns to the title, clears the
 * stage's treasure flags and saves.
 */
using UnityEngine;

// ----------------------
// 選択画面（失敗時）
// ----------------------

// ========================
// public class FailedReturnToTitle
// ========================
public class FailedReturnToTitle : ButtonCommon 
{
    // -----------------
    // 初期化
    // -----------------
    private void Start()
    {
        gObj = this.gameObject;
        spr = this.GetComponent<SpriteRenderer>();
        tf = this.GetComponent<Transform>();
        
        isSelected = false;
        isPushed = false;
        isVisible = true;
    }

    // -----------------
    // アップデート
    // -----------------
    private void FixedUpdate()
    {
        if(ThisGameGlobal.rumiaScene == (int)ThisGameGlobal.SCENE.STAGE)
            return;
        
        updateCursor();
        
        isPushing = checkPushed();
        
        if(isPushing && !isPushed)
        {
            GameItems.unseparateItem();
            
            GameObject timeUpObj = Module_ThisGame.getGameObjectFromName("TimeUpControl");
            Destroy(timeUpObj);
            Module_ThisGame.audioSE_Play("climb2", "SE2");
            
            Debug.Log("タイトルへもどる");
            
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.TITLE;
            ControlRumia.resetAction();
            
            Module_ThisGame.return2Title();
            ThisGameGlobal.rumiaStageNum = 0;
            // rumiaScene passes through TITLE and CONFIRM within this call; START, set below, is
            // the value left for other scripts.
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.CONFIRM;
            ThisGameGlobal.isFailed = 0;
            
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.START;
            
            // Both treasure flags are cleared before the list is redrawn, so it shows no pickup
            // from the abandoned stage.
            ThisGameGlobal.isGetTresureItemOnThisStage = false;
            ThisGameGlobal.isGetTresureItemOnThisMap = false;
            TresureItems_update.displayTresureItemList();
            
            Module_ThisGame.saveData(0);
        }
    }
};
