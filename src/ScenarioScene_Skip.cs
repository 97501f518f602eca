/*
 * Skip button for scenario scenes. After its wait counter runs out, a click plays a sound and asks
 * the EventScene_Control on the SceneEvent object to skip.
 */
using UnityEngine;

// ----------------------------------
// プロローグ、エピローグ、エンディングのスキップボタン
// ----------------------------------
public class ScenarioScene_Skip : ButtonCommon
{
    // -----------------
    // 初期化
    // -----------------
    void Start ()
    {
    	gObj = this.gameObject;
        spr = this.GetComponent<SpriteRenderer>();
        tf = this.GetComponent<Transform>();
        
        isSelected = false;
        isPushed = false;
        isVisible = true;
    }
    
    void FixedUpdate ()
    {
        if(waitTime > 0)
        {
            waitTime--;
            return;
        }
        
        updateCursor(false);
        
        isPushing = checkPushed();
        if(isPushing && !isPushed)
        {
            callSkip();
            // Latched true and never cleared here, so the skip is requested once per instance.
            isPushed = true;
        }
    }
    
    public void callSkip()
    {
        Module_ThisGame.audioSE_Play("b_073", "SE");
        
        // SceneEvent is looked up by name at click time, so it must exist then.
        EventScene_Control eventSceneControl = Module_ThisGame.getGameObjectFromName("SceneEvent").GetComponent<EventScene_Control>();
        eventSceneControl.setSkip();
    }
};
