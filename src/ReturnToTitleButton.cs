/*
 * Uses the same guards and flow as the stage-select button, but a click spawns the Return2TitleS
 * confirmation prefab. rumiaScene is set to CONFIRM first, then the sound, the prefab and the
 * timer pause follow.
 */
using UnityEngine;

// ----------------------
// 選択画面
// ----------------------

// ======================
// public class ReturnToTitleButton
// ======================
public class ReturnToTitleButton : ButtonCommon 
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
        
        // Any non-zero isFailed keeps this button inert.
        if(ThisGameGlobal.isFailed != 0)
            return;
        
        updateCursor();
        
        isPushing = checkPushed();
        
        if(isPushing && !isPushed)
        {
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.CONFIRM;
            
            Module_ThisGame.audioSE_Play("b_073", "SE");
            Module_ThisGame.createSelectReturnToTitle("Prefabs/Return2TitleS");
            /*タイマー一時停止*/
            Timer_update.stopTimer(120);
            // Left unlatched so the button can respond again once the dialog puts rumiaScene back
            // and the guards at the top pass.
            isPushing = false;
            isPushed = false;
        }
    }
};
