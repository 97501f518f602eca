/*
 * Closes the menu opened by OpenMenu. After its wait counter runs out, a click puts rumiaScene
 * back to the value saved in rumiaScenePrev, re-arms the ButtonCommon on Stage_menuIcon and
 * destroys the Scene_u_Menu object.
 */
using UnityEngine;

// ----------------------
// メニュー画面を閉じる
// ----------------------

// ==============================
// public class CloseMenu
// ==============================
public class CloseMenu : ButtonCommon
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
        // waitTime counts down by one each physics tick, and no hover or click is read until it
        // reaches 0.
        if(waitTime > 0)
        {
            waitTime--;
            return;
        }
        
        updateCursor(false);
        
        isPushing = checkPushed();
        if(isPushing && !isPushed)
        {
            // While isFailed is non-zero the click is ignored, and isPushed stays false so a later
            // click can still close the menu.
            if(ThisGameGlobal.isFailed != 0)
                return;

            ThisGameGlobal.rumiaScene = ThisGameGlobal.rumiaScenePrev;
            // rumiaScenePrev is cleared to -1 once it has been used.
            ThisGameGlobal.rumiaScenePrev = -1;

            ButtonCommon menu = Module_ThisGame.getGameObjectFromName("Stage_menuIcon").GetComponent<ButtonCommon>();
            menu.isPushed = false;
            menu.isSelected = false;
            menu.isVisible = true;
            // Holds the menu icon idle for 20 physics ticks after the menu closes.
            menu.waitTime = 20;
            menu.isPushing = false;
            
            menu.setVisible(2);
            
            GameObject obj = Module_ThisGame.getGameObjectFromName("Scene_u_Menu");
            Destroy(obj);
            
            // Set only after a close has gone through, so this object acts once.
            isPushed = true;
        }
    }
}
