/*
 * A start button that shows the start balloon and then checks for a press on each physics tick,
 * once an optional wait has passed. Unless the previous scene was START, a press switches the
 * scene to STAGE and starts the timer. It also plays a sound, sets the player walking, hides the
 * items and the balloon, and starts the menu movements. isPushed then stays true, so this setup
 * runs at most once.
 */
using UnityEngine;

public class StartButton : ButtonCommon {
	void Start () {
		gObj = gameObject;
		spr = GetComponent<SpriteRenderer>();
		tf = GetComponent<Transform>();
		//パワーバルーンの表示が有効化
		ThisGameGlobal.rumia_BalloonObj = Module_ThisGame.getGameObjectFromName ("start_balloon");
		ThisGameGlobal.rumia_BalloonObj.SetActive( true );
		isSelected = false;
		isPushed = false;
		isVisible = true;

		
	}
		

		void FixedUpdate()	{
			// While waitTime is above zero, each tick only counts it down and skips cursor and
			// press handling.
			if( waitTime > 0 ){
				waitTime--;
				return;
			}

		updateCursor (true);

		isPushing = checkPushed ();
		// Acts only on a press while isPushed is still false.
		if(isPushing && !isPushed){
			// When the previous scene was START the press is dropped and both flags are cleared, so a
			// later press can still start the stage.
			if( ThisGameGlobal.rumiaScenePrev == (int)ThisGameGlobal.SCENE.START ){
				isPushing = false;
				isPushed  = false;
			}else{
				//ステージ１開始時の設定
				ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.STAGE;
			
				///タイマーの起動
				Timer_update.startTimer(Timer_update.latestTime);

				//SE再生
				Module_ThisGame.audioSE_Play("b_062" , "SE");


				//壁があるので速度上げる。他の背景に行くなら変えてください
				ControlRumia.setGravity(true);
				ControlRumia.controlPlayer_Walk( 22f , 0f , "isWalk" , 1 );
				isPushed = true;
				Module_ThisGame.getGameObjectFromName ("Stage_EffectStart").active = false;

				GameItems.setColliderOnStart();

				GameItems.setVisibleAll( false );
				ThisGameGlobal.rumia_BalloonObj.SetActive( false );

				//マニュアルビューア
				Module_ThisGame.startPowerMessageMuteSE ( " ", 120, "MessageWindowLabel" );
				StageMain_MenuObjects MenuManual =Module_ThisGame.getGameObjectFromName ( "Stage_systemMassageWindow" )
					.GetComponent <StageMain_MenuObjects> ();
				MenuManual.setMovement( 8,5,17,20 );

				//カーソルの開始
				GameItems.separateItem();
				StageMain_MenuObjects cursorObject =Module_ThisGame.getGameObjectFromName ( "ItemListGroup" )
					.GetComponent <StageMain_MenuObjects> ();
				cursorObject.setMovement( 2,5,17,0 );

				//ItemListをアクティブに
				setVisible( 2 );
			}
		}		
		
	}
}
