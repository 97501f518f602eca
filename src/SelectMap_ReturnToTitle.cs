/*
 * Title button on the stage-select map, checked every frame in Update. A click latches isPushed,
 * plays a sound, resets the stage index to 0, calls return2Title and destroys the Scene_SelectMap
 * object.
 */
using UnityEngine;

// ----------------------
// タイトルへ戻る
// ----------------------

public class SelectMap_ReturnToTitle : ButtonCommon
{
    // -------------
    // 初期化
    // -------------
    private void Start()
    {
        gObj = this.gameObject;
        spr = this.GetComponent<SpriteRenderer>();
        tf = this.GetComponent<Transform>();
        
        isSelected = false;
        isPushed = false;
        isVisible = true;
    }
    
    // ------------
    // アップデート
    // ------------
    private void Update()
    {
        updateCursor();
        
        isPushing = checkPushed();
        if(isPushing && !isPushed)
        {
            isPushed = true;
            Module_ThisGame.audioSE_Play("climb2", "SE2");
            
            Debug.Log("タイトルへもどる");
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.TITLE;
            ThisGameGlobal.rumiaStageNum = 0;
            
            Module_ThisGame.return2Title();
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.CONFIRM;
            ThisGameGlobal.isFailed = 0;
            // rumiaScene passes through TITLE and CONFIRM in this call and ends at START.
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.START;
            GameObject Scene_Select = Module_ThisGame.getGameObjectFromName("Scene_SelectMap");
            // Destroy removes the map root at the end of the frame, after this Update has
            // finished.
            Destroy(Scene_Select);
        }
    }
}
