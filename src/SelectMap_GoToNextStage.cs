/*
 * Toggles the stage-select map between the main area (map) and the additional area (map_add). A
 * click starts a 41-frame slide in Update, during which updateStageChange moves both maps each
 * frame. On its one matching frame, changeAdditionalButton flips isSelectAdditionalStage, swaps
 * this button's sprite and position and saves the choice. setStageDisplayAddStage jumps straight
 * to the additional area without sliding.
 */
using UnityEngine;

// ----------------------
// 追加ステージの選択エリアへ切り替え
// ----------------------

// ============================
// public class SelectMap_GoToNextStage
// ============================

public class SelectMap_GoToNextStage : ButtonCommon
{
    /// <summary>
    /// Frames left in the slide; 0 when idle.
    /// </summary>
    public int updateStageChangeTime;
    
    public Transform tf_Prev;
    public Transform tf_add;
    /// <summary>
    /// Working copies of the two map positions, edited and written back on each step.
    /// </summary>
    public Vector3 pos_Prev;
    public Vector3 pos_add;
    
    public bool isSelectAdditionalStage;
    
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
        
        tf_Prev = Module_ThisGame.getGameObjectFromName("map").GetComponent<Transform>();
        tf_add  = Module_ThisGame.getGameObjectFromName("map_add").GetComponent<Transform>();
        pos_Prev = tf_Prev.position;
        pos_add  = tf_add.position;
        
        // The button deactivates itself when Module_ThisGame reports the additional stages as not
        // enabled.
        gObj.SetActive(Module_ThisGame.isEnableAdditionalStage());
    }
    
    // -----------------
    // アップデート
    // -----------------
    private void Update()
    {
        if(updateStageChangeTime > 0)
        {
            updateStageChange();
            changeAdditionalButton();
            // No hover or click is read while the maps are sliding.
            return;
        }
        
        updateCursor();
        
        isPushing = checkPushed();
        if(isPushing && !isPushed)
        {
            isPushed = true;
            updateStageChangeTime = 41;
            
            Module_ThisGame.audioSE_Play("climb2", "SE2");
            
            // ClickControl stays active until changeAdditionalButton turns it off.
            Module_ThisGame.getGameObjectFromName("ClickControl").SetActive(true);
            setVisible(0); // 優先順位を下げる
            
            // The title button is hidden while sliding towards the additional stages, and
            // changeAdditionalButton shows it again on the way back.
            if(!isSelectAdditionalStage)
            {
                Module_ThisGame.getGameObjectFromName("SelectMap_returnToTitle").SetActive(isSelectAdditionalStage);
            }
        }
    }
    
    // ----------------------------------
    // ステージ選択エリアの移動
    // ----------------------------------
    private void updateStageChange()
    {
        if(updateStageChangeTime <= 0)
            return;
        
		updateStageChangeTime--;
        // Each frame moves both maps 0.2475 units: right while the additional area is shown, left
        // otherwise. The flag flips when the count reaches 1, so the last frame moves the other
        // way. Going out gives 40 steps left and 1 right, a net 39 × 0.2475 = 9.6525 units.
        if(isSelectAdditionalStage)
        {
            pos_Prev.x += 0.2475f;
            pos_add.x += 0.2475f;
        }
        else
        {
            pos_Prev.x -= 0.2475f;
            pos_add.x -= 0.2475f;
        }
        
        tf_Prev.position = pos_Prev;
        tf_add.position = pos_add;
        
        return;
    }
    
    // ---------------------------------------
    // 追加ステージのセレクトエリア
    // ---------------------------------------
    public void setStageDisplayAddStage()
    {
        // Shifts both maps 9.7 units left in one go. changeAdditionalButton then flips the flag,
        // so this expects the main area to be shown when it is called.
        pos_Prev.x -= 9.7f;
        pos_add.x -= 9.7f;
        
        tf_Prev.position = pos_Prev;
        tf_add.position = pos_add;
        
        changeAdditionalButton(true);
    }
    
    public void changeAdditionalButton(bool isSkip = false)
    {
        // Normally acts only on the frame where updateStageChangeTime has just reached 1; isSkip
        // bypasses that for the direct jump.
        if(!isSkip && updateStageChangeTime != 1)
            return;
        
        isSelected = false;
        isPushing = false;
        isPushed = false;
        
        isSelectAdditionalStage = !isSelectAdditionalStage;
        Module_ThisGame.getGameObjectFromName("ClickControl").SetActive(false);
        
        if(!isSelectAdditionalStage)
        {
            Module_ThisGame.getGameObjectFromName("SelectMap_returnToTitle").SetActive(!isSelectAdditionalStage);
        }
        
        setButtonGraphics();
        setVisible(2);
        
        setButtonPosition();
        
        // Mirrors the current view into the global isDisplayAddStage, saved so the map reopens on it.
        ThisGameGlobal.isDisplayAddStage = isSelectAdditionalStage;
        Module_ThisGame.saveData(0);
    }
    
    // -------------------------
    // 座標をセットする
    // -------------------------
    public void setButtonPosition()
    {
        if(isSelectAdditionalStage)
        {
            // The button sits on the left while the additional area is shown and on the right
            // otherwise.
            tf.position = new Vector3(-3.66f, -1.63f, 1);
        }
        else
        {
            tf.position = new Vector3(3.58f, -1.63f, 1);
        }
    }
    
    // -------------------------
    // グラフィックをセットする
    // -------------------------
    public void setButtonGraphics()
    {
        if(isSelectAdditionalStage)
        {
            spr.sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Stage/map_btn5");
        }
        else
        {
            spr.sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Stage/map_btn3");
        }
    }
};
