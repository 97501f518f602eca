/*
 * Button that starts a stage. A press sets decisionCount to 40, and for the next 40 frames Update
 * skips input and runs updateDecision. At fixed counts, updateDecision zooms the camera, fades in
 * a backdrop, saves, loads the stage scene additively and then removes the selection objects.
 * SelectStage.setStageNum writes stageNum.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class SelectStage_decision : ButtonCommon {

	public int stageNum;
	public int decisionCount = 0;
	// Use this for initialization
	void Start () {
		gObj = gameObject;
		spr = GetComponent<SpriteRenderer> ();
		tf = GetComponent<Transform> ();
		isSelected = false;
		isPushed = false;
		isVisible = true;
		decisionCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// This check comes before waitTime, so a started decision runs every frame. Decrementing
		// first means updateDecision sees 39 down to 0.
		if (decisionCount > 0) {
			decisionCount--;
			updateDecision();
			return;
		}
		if (waitTime > 0) {
			waitTime--;
			return;
		}
		updateCursor ();
		isPushing = checkPushed();
		if (isPushing == true && isPushed == false) {
			if (ThisGameGlobal.isFailed == 0) {
				Debug.Log ("ステージサムネイル ボタン　 " + stageNum);
				ThisGameGlobal.rumiaScenePrev = -1;
				isPushing = false;
				isPushed = false;
				isVisible = true;
				decisionCount = 40;
			}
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
				if(isSelected == false && _visible == true)	setVisible(1);
				isSelected = true;
			}
			else {
				if(isSelected == true && _visible == true)   setVisible(2);
				isSelected = false;
			}
		} else {
			if(isSelected == true && _visible == true) { 
				Module_ThisGame.audioSE_Play("b_070","SE");
				setVisible (2);
			}
			isSelected = false;
		}
	}
	//	カーソル画像の設定
	public void setVisible(int _visible) {
		// 0 hides the sprite and sets isVisible false, which makes updateCursor return at once. 1
		// gives alpha 0.9 for hover and 2 full alpha. Any other value sets full alpha without
		// changing isVisible.
		Color col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		switch (_visible) {
		case 0:
			col.a = 0;
			isVisible = false;
			break;
		case 1:
			col.a = 0.9f;
			isVisible = true;
			break;
		case 2:
			col.a = 1;
			isVisible = true;
			break;
		}
		spr.color = col;
	}

	//	決定時の動作
	public void updateDecision() {
		// Step 1 runs one frame after callNextScene at step 2, so the name lookup of the stage
		// object comes after the load call. Step 3 saves before both.
		switch (decisionCount) {
		case 39:
			//	選択音 
			Module_ThisGame.audioSE_Play("b_062","SE");
			CameraUpdate.setUpdateZoom (30, 0.05f, tf.position.x, tf.position.y);
			break;
		case 25:
			//	裏BGフェードイン
			Module_ThisGame.createFadeInOutBGForStageSelect ("Prefabs/BlackWall");
			break;
		case 3:
			//	セーブ
			Module_ThisGame.saveData(0);
			break;
		case 2:
			//	次シーンの呼び出し
			callNextScene ();
			break;
		case 1:
			//	ステージ移動後の 処理
			ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.START;
			Transform stageObjTrsf = Module_ThisGame.getTransformFromName (StageControl.getStageName (stageNum));
			stageObjTrsf.position = new Vector3 (0, 0, 1.0f);
			//	不要オブジェクトの 消去
			GameObject stageSelectionObj = Module_ThisGame.getGameObjectFromName("StageSelection_pre");
			Destroy(stageSelectionObj);		//	選択ロゴ BG
			GameObject selectMapObj = Module_ThisGame.getGameObjectFromName("Scene_SelectMap");
			Destroy(selectMapObj);		//	Transition of SelectMap
			break;
		}
	}
	//	ステージ読み込み表示
	public void callNextScene() {
		ThisGameGlobal.rumiaStageNum = stageNum;
		Application.LoadLevelAdditive (StageControl.getStageSceneName (stageNum));
		ThisGameGlobal.isDisplayItemDescription = StageControl.setVisibleItemDescription(stageNum);
		ThisGameGlobal.rumiaScenePrev = -1;
		Application.LoadLevelAdditive("u");
	}
}
