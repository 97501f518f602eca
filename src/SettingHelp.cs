/*
 * Help button. After its wait counter runs out, and unless isFailed is set, a click spawns the
 * HowToPlay_Stage prefab and returns the button to its normal look.
 */
using UnityEngine;

// ----------------------
// 遊び方を表示する
// ----------------------

// ==============================
// public class SettingHelp
// ==============================
public class SettingHelp : ButtonCommon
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
        if(waitTime > 0)
        {
            waitTime--;
            return;
        }
        
        updateCursor();
        
        isPushing = checkPushed();
        if(isPushing && !isPushed)
        {
            if(ThisGameGlobal.isFailed != 0)
                return;
            
            Debug.Log("music on off");
            
            Module_ThisGame.createDisplayHowToPlay("Prefabs/HowToPlay_Stage");
            
            setVisible(2);
            isSelected = false;
            // The flags are reset instead of latched, so the button can be pressed again while it
            // stays on screen.
            isPushed = false;
            isPushing = false;
        }
    }
};
