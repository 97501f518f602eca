/*
 * Stage button: a press is accepted only while stageCleared is not 0. It then records stageType as
 * the global pattern, asks the SelectStage on StageSelection_pre to show thumbnail stageType and
 * highlight button localNumber, and ignores input for 20 frames.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class SelectStage_select : ButtonCommon {
	public bool 	isCurrent;
	public int 		stageCleared;
	public int 		localNumber;
	public int 		stageType = 1;	//	ステージパターン 自分がどのタイプなのか
	// Use this for initialization
	void Start () {
		gObj = gameObject;
		spr = GetComponent<SpriteRenderer> ();
		tf = GetComponent<Transform> ();
		isSelected = false;
		isPushed = false;
		isVisible = true;
	}	

	void Update () {
		// isCurrent tracks whether the global pattern equals this button's stageType; when another
		// button takes the pattern, this one calls setVisible(2) once.
		if (isCurrent == false && ThisGameGlobal.stageSelect_stagePattern == stageType) {
			isCurrent = true;
		}
		if (isCurrent == true && ThisGameGlobal.stageSelect_stagePattern != stageType) {
			setVisible (2);
			isCurrent = false;
		}
		if (waitTime > 0) {
			waitTime--;
			return;
		}
		updateCursor ();
		isPushing = checkPushed();
		if (isPushing == true && isPushed == false && stageCleared != 0 && ThisGameGlobal.isFailed == 0) {
			Module_ThisGame.audioSE_Play ("messageStepSE", "SE");
			ThisGameGlobal.stageSelect_stagePattern = stageType;
			Debug.Log ("stagepattern : " + ThisGameGlobal.stageSelect_stagePattern);
			//	ステージ 番号
			var StageSelectionScript = Module_ThisGame.getGameObjectFromName ("StageSelection_pre").GetComponent<SelectStage> ();
			// changeThumbnail takes the 1-based stageType, while setStageClearedUnCleared takes
			// the 0-based localNumber.
			StageSelectionScript.changeThumbnail (stageType);
			StageSelectionScript.setStageClearedUnCleared (localNumber);
			waitTime = 20;
			isPushing = false;
			isPushed = false;
			isVisible = true;
		}
	}

	//	カーソルアップデート
	public void updateCursor(bool _visible = true) {
		if (isVisible == false)
			return;
		if (ThisGameGlobal.isSelectionObject != null)
			return;
		if(isPushing)
			return;
		if(isPushed)
			return;
		if (ThisGameGlobal.collid2d != null)
		{
			if(ThisGameGlobal.collid2d.gameObject == gObj){
				if(isSelected == false && _visible == true)	{ }
				isSelected = true;
			}
			else {
				if(isSelected == true && _visible == true)   { }
				isSelected = false;
			}
		} else {
			if(isSelected == true && _visible == true) { 
				Module_ThisGame.audioSE_Play("b_070","SE");
			}
			isSelected = false;
		}
	}
}
