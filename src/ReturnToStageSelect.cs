/*
 * Opens the return-to-stage-select confirmation. Unless rumiaScene is CONFIRM or RESULT or
 * isFailed is set, a click plays a sound, spawns the Return2StageSelectS prefab, pauses the timer
 * and switches to CONFIRM.
 */
using UnityEngine;

// ----------------------
// 選択画面
// ----------------------

// ======================
// public class ReturnToStageSelect
// ======================
public class ReturnToStageSelect : ButtonCommon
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
        if(ThisGameGlobal.rumiaScene == (int)ThisGameGlobal.SCENE.CONFIRM)
            return;
        
        if(ThisGameGlobal.rumiaScene == (int)ThisGameGlobal.SCENE.RESULT)
            return;
        
        if(ThisGameGlobal.isFailed != 0)
            return;
        
        updateCursor();
        
        isPushing = checkPushed();
        if(isPushing && !isPushed)
        {
            Module_ThisGame.audioSE_Play("b_073", "SE");
            Module_ThisGame.createSelectReturnToStageSelect("Prefabs/Return2StageSelectS");
            /*タイマー一時停止*/
            Timer_update.stopTimer(120);
            // The flags are cleared rather than latched. The CONFIRM check at the top keeps the
            // button idle until the dialog restores the scene.
            isPushing = false;
            isPushed = false;
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.CONFIRM;
        }
    }

};
