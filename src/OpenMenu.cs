/*
 * Opens the in-stage menu. After its wait counter runs out, a click stores the current rumiaScene
 * in rumiaScenePrev, switches to MENU and loads the u_menu scene additively on top of the current
 * one.
 */
using UnityEngine;

// ======================
// public class OpenMenu
// ======================

public class OpenMenu : ButtonCommon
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
            // Blocked while isFailed is non-zero. isPushed stays false so the click can be taken
            // later.
            if(ThisGameGlobal.isFailed != 0)
                return;
            // CloseMenu reads rumiaScenePrev to put the scene back, so it must be saved before
            // rumiaScene is overwritten.
            ThisGameGlobal.rumiaScenePrev = ThisGameGlobal.rumiaScene;
            ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.MENU;
            Application.LoadLevelAdditive("u_menu");
            isPushed = true;
        }
    }
};
