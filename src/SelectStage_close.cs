/*
 * Close button for the stage-select panel: once waitTime frames have passed, a new press while
 * ThisGameGlobal.isFailed is 0 plays a sound and destroys the object named StageSelection_pre.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class SelectStage_close : ButtonCommon {
	
	// Use this for initialization
	void Start () {
		gObj = gameObject;
		spr = GetComponent<SpriteRenderer> ();
		tf = GetComponent<Transform> ();

		isSelected = false;
		isPushed = false;
		isVisible = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (waitTime > 0) {
			waitTime--;
			return;
		}
		updateCursor ();
		isPushing = checkPushed();
		if (isPushing == true && isPushed == false) {
			if (ThisGameGlobal.isFailed == 0) {
				Module_ThisGame.audioSE_Play ("messageStepSE", "SE");
				GameObject SceneObj = Module_ThisGame.getGameObjectFromName("StageSelection_pre");
				Destroy(SceneObj);	
			}
		}
	}
}
