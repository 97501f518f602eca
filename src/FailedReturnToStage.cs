/*
 * Retry button for the failed state. It reuses RetryButton's doRetryCommon to rebuild the current
 * stage and clear isFailed, then runs its own countdown in updateRetry on each physics tick.
 */
using UnityEngine;

// --------------------------------------
// ステージへ戻る
// --------------------------------------

// ======================
// public class FailedReturnToStage
// ======================
public class FailedReturnToStage : RetryButton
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
        // updateRetry runs before input is read, so the countdown started by a click begins on the
        // following tick.
        updateRetry();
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
        doRetryCommon();
        
        ThisGameGlobal.isFailed = 0;
    }
    
    public void updateRetry()
    {
        if(retryUpdateCount == 0)
            return;
        
        retryUpdateCount--;
        // doRetryCommon sets retryUpdateCount to 10, and it is decremented before the switch. So
        // case 5 fires on the fifth tick after the click and case 3 on the seventh; at 0 nothing
        // happens.
        switch(retryUpdateCount)
        {
        case 5:
            string objName = StageControl.getStageName(ThisGameGlobal.rumiaStageNum);
            Module_ThisGame.setTransformFromName(objName, new Vector2(0, 0));
            break; 
        case 3:
            GameObject timeUpObj = Module_ThisGame.getGameObjectFromName("TimeUpControl");
            Destroy(timeUpObj);
            break;
        }
    }
};
