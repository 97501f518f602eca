/*
 * Plays a fixed cutscene in which characters are spawned, walked across the screen and given lines
 * of dialogue, one numbered step at a time. Each FixedUpdate tick first advances the message
 * display, then handles clicks, then tries the next step. executeNextCommand runs a step only when
 * no message is being drawn or awaiting a click and the waitTime countdown has reached zero. Every
 * step sets the next eventCount and usually a waitTime, so the switch acts as a state machine.
 * Step 1000 calls endScene, which fades out, removes this scene's objects and loads the map
 * selection scene additively.
 */
using UnityEngine;

public class EventScene_Stage005 : EventScene {

	// 【】イベント用オブジェクト群
	EventScene_Character eventRumia;
	EventScene_Character eventOsushi;
	EventScene_Character eventHukidashi;
	EventScene_Character eventGonza;
	EventScene_Character eventNezu;
	EventScene_Character eventBunapi;
	EventScene_Character eventBush;

	// ストーリー情報用GameObject名
	private string storyRumia = "RumiaEvent";
	private string storyOsushi = "OsushiEvent";
	private string storyHukidashi = "HukidashiEvent";
	private string storyGonza = "GonzaEvent";
	private string storyNezu = "storyNezu";
	private string storyBunapi = "storyBunapi";
	private string storyBush = "EventBush";

	/// <summary>
	/// Step 61 looks up the first door by this name to swap its sprite, and disposeThisScene looks
	/// up both doors by name to destroy them.
	/// </summary>
	private string nameDoor = "door1";
	private string nameDoor2 = "door2";

	void Start () {
		updateMessageCount = 0; // メッセージ表示 更新カウント を初期化
		displayMessageText = string.Empty; // メッセージ表示用テキストを空に
		clickWaitTime = 0; // クリック待ち状態は解除
		eventCount = 0; // イベントカウントを初期化
		// Each tick with waitTime above zero only decrements it, so step 0 runs on the 101st tick
		// after Start.
		waitTime = 100;

		ThisGameGlobal.rumiaScene = 0; // 0:saveData不使用
	}
	
	/// <summary>
	/// executeNextCommand runs last, so it sees the message and click state as already updated in
	/// this tick.
	/// </summary>
	void FixedUpdate () {
		updateMessage (); // メッセージ表示を制御
		
		checkClicked (); // クリック押下を受け取る・制御する
		
		executeNextCommand (); // シナリオの続き
	}

	// シナリオの進行処理
	public void executeNextCommand () {
		
		// These checks come before the countdown, so a step's waitTime only starts counting once
		// its message has finished and its click wait is cleared; in step 30 the 80 ticks begin
		// after the line is fully shown.
		if (updateMessageCount > 0) { return; } // メッセージ更新表示中は進行中止
		if (isMessageWaiting) { return; } // メッセージ表示完了＆ボタン押し待ち中は進行中止
		
		// 進行待ち時間が残っている場合は進行せず待機状態に
		if (waitTime > 0) {
			waitTime--;
			return;
		}
		
		
		// ----ここから、資料とにらめっこしながら読んでくだされ---
		
		Debug.Log("event :" + eventCount);
		
		// Step numbers go up by ten, with 61 inserted between 60 and 70. A step that leaves
		// waitTime at zero, such as 10, lets the next step run on the following tick.
		switch (eventCount) {
		case 0:
			Module_ThisGame.createScenarioEventCharacter (new Vector3(-4.1f, 0.4f, 0.0f), new Vector3(2,2,2), storyRumia, (int)CHARACTER_LIST.RUMIA, (int)DIRECTION.RIGHT);
			eventRumia = Module_ThisGame.getGameObjectFromName (storyRumia).GetComponent<EventScene_Character>();
			eventRumia.setOrderInLayer(102);
			
			Module_ThisGame.createScenarioEventCharacter (new Vector3(-4.7f, 0.0f,-1), new Vector3(2,2,2), storyOsushi, (int)CHARACTER_LIST.OSUSHI, (int)DIRECTION.LEFT);
			eventOsushi = Module_ThisGame.getGameObjectFromName (storyOsushi).GetComponent<EventScene_Character>();
			eventOsushi.setOrderInLayer(20);
			eventOsushi.setDirection((int)DIRECTION.LEFT);
			
			eventOsushi.setOrderInLayer(103);
			eventCount = 10;
			waitTime = 100;
			break;
			
		case 10:	
			Module_ThisGame.createScenarioBGObject(new Vector3(2.55f, -0.5f,0),nameDoor,"Sprites/Stage/scene_obj6_1",10, 100,new Vector3(1,1,0),"Prefabs/SceneBGObject");
			Module_ThisGame.audioBGM_Play("None", 0.3f);
			
			eventCount = 20;
			
			break;
		case 20:
			eventRumia.moveEventObject(new Vector2(5, 0), 4,true, true, CHARACTER_ANIMATION_FLAG.IS_WALK);
			eventOsushi.moveEventObject(new Vector2(5, 0), 4,true, true, CHARACTER_ANIMATION_FLAG.IS_WALK);
			waitTime = 70;
			eventCount = 30;
			break;
		case 30:
			// Dialogue steps follow one pattern: set the text, derive clickWaitTime from it with
			// calcDisplayTime, then set updateMessageCount to 10, which holds the scenario until
			// the message is done.
			displayMessageText = "呼—、好像来到很深的地方了。";
			clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText);
			updateMessageCount = 10;
			waitTime = 80;
			eventCount = 40;
			break;
		case 40:
			displayMessageText = "啊咧？\u3000没有路了吗……？";
			clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText);
			updateMessageCount = 10;
			
			// These walks are issued in the same step as the message, so they start while the text
			// is being shown.
			eventRumia.moveEventObject(new Vector2(0.5f, 0), 2, true, true, CHARACTER_ANIMATION_FLAG.IS_WALK);
			eventOsushi.moveEventObject(new Vector2(2.5f, -0.3f), 5,true, true, CHARACTER_ANIMATION_FLAG.IS_WALK);
			waitTime = 50;
			eventCount = 50;
			break;
		case 50:
			eventOsushi.setDirection((int)DIRECTION.RIGHT);
			eventRumia.setAnimation(CHARACTER_ANIMATION_FLAG.IS_READ_STONE_PLANE);
			displayMessageText = "这个凹槽、和石板的形状一样哦。\u3000镶进去看看。";
			clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText);
			updateMessageCount = 10;
			waitTime = 20;
			eventCount = 60;
			break;
		case 60:
			// Clears the stone-reading flag set in step 50 before Rumia walks again.
			eventRumia.resetAnimation(CHARACTER_ANIMATION_FLAG.IS_READ_STONE_PLANE);
			eventRumia.moveEventObject(new Vector2(0.5f, 0), 2, true, true, CHARACTER_ANIMATION_FLAG.IS_WALK);
			waitTime = 30;
			eventCount = 61;
			break;
		case 61: // あけゴマー
			// Replaces the sprite of the door created in step 10 by finding its SpriteRenderer by
			// name; the one-tick wait that follows separates the swap from the next line.
			Module_ThisGame.getSpriteRendererFromName(nameDoor).sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Stage/scene_obj6_2");
			waitTime = 1;
			eventCount = 70;
			break;
		case 70: // あけゴマー
			displayMessageText = "开了—！";
			eventOsushi.setAnimation(CHARACTER_ANIMATION_FLAG.IS_BARK);
			clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText);
			updateMessageCount = 10;
			waitTime = 30;
			eventCount = 80;
			break;
		case 80:
			displayMessageText = "原来石板就是门的钥匙啊！";
			clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText);
			updateMessageCount = 10;
			waitTime = 30;
			eventCount = 90;
			break;
		case 90:
			// Clears the bark flag set in step 70 before Osushi walks back.
			eventOsushi.resetAnimation(CHARACTER_ANIMATION_FLAG.IS_BARK);
			eventOsushi.moveEventObject(new Vector2(-1, 0), 2,true, true, CHARACTER_ANIMATION_FLAG.IS_WALK);
			waitTime = 100;
			eventCount = 100;
			break;
		case 100:
			// A second door object is placed at the same x and y as the first but at z -1.
			Module_ThisGame.createScenarioBGObject(new Vector3(2.55f, -0.5f,-1),nameDoor2,"Sprites/Stage/scene_obj6_2_over",0, 110,new Vector3(1,1,-1),"Prefabs/SceneBGObject");
			displayMessageText = "会有什么呢？好期待啊！";
			clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText);
			updateMessageCount = 10;
			eventRumia.moveEventObject(new Vector2(3, 0), 3,true, true, CHARACTER_ANIMATION_FLAG.IS_WALK);
			eventOsushi.setDirection((int)DIRECTION.LEFT);
			eventOsushi.setOrderInLayer(101);
			eventOsushi.moveEventObject(new Vector2(3, 0.8f), 3,true, true, CHARACTER_ANIMATION_FLAG.IS_WALK);
			waitTime = 50;
			eventCount = 110;
			break;
		case 110:
			// Gonza and Nezu appear at x -5.9 and -6.4, further left than Rumia's start at -4.1.
			Module_ThisGame.createScenarioEventCharacter (new Vector3(-5.9f, 0.4f,0.0f), new Vector3(2,2,2), storyGonza, (int)CHARACTER_LIST.GONZA, (int)DIRECTION.RIGHT);
			eventGonza = Module_ThisGame.getGameObjectFromName (storyGonza).GetComponent<EventScene_Character>();
			eventGonza.setOrderInLayer(101);
			eventGonza.setDirection((int)DIRECTION.LEFT);
			eventGonza.moveEventObject(new Vector2(7, 0), 5,true, true, CHARACTER_ANIMATION_FLAG.IS_WALK);
	
			Module_ThisGame.createScenarioEventCharacter (new Vector3(-6.4f, 0.2f,0.0f), new Vector3(2,2,2), storyNezu, (int)CHARACTER_LIST.NEZU, (int)DIRECTION.LEFT);
			eventNezu = Module_ThisGame.getGameObjectFromName (storyNezu).GetComponent<EventScene_Character>();
			eventNezu.setOrderInLayer(102);
			eventNezu.moveEventObject(new Vector2(7, 0), 5,true, true, CHARACTER_ANIMATION_FLAG.IS_WALK);
			waitTime = 60;
			eventCount = 120;
			break;
		case 120:
			displayMessageText = "貌似来到很深处的地方了。";
			clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText);
			updateMessageCount = 10;
			waitTime = 30;
			eventCount = 130;
			break;
		case 130:
			displayMessageText = "这里有门。\u3000那些孩子们是进这个门里去了吗？";
			clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText);
			updateMessageCount = 10;
			waitTime = 50;
			eventCount = 140;
			break;
		case 140:
			// The shake started here stays on through step 150 and is stopped by resetShake in
			// step 160.
			CameraUpdate.setShake(1,-1);
			
			displayMessageText = "遭了、门要关上了！";
			clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText);
			updateMessageCount = 10;
			waitTime = 30;
			eventCount = 150;
			break;
		case 150:
			displayMessageText = "快点！\u3000";
			clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText, 2);
			updateMessageCount = 10;
			eventNezu.moveEventObject(new Vector2(7, 0), 5,true, true, CHARACTER_ANIMATION_FLAG.IS_WALK);
			eventGonza.moveEventObject(new Vector2(7, 0), 5,true, true, CHARACTER_ANIMATION_FLAG.IS_WALK); // ゴンザ
			waitTime = 120;
			eventCount = 160;
			break;
		case 160:
			CameraUpdate.resetShake();
			Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");
			waitTime = 30;
			eventCount = 1000;
			break;
			
		case 1000:
			
			// endScene replaces this 15000 with 2000 straight away; no case matches 2000, so later
			// ticks only run down waitTime and step 1000 does not run again.
			eventCount = 15000;
			endScene ();
			
			break;
		}
		
		// ----ここまで---
		
	}

	// シナリオで生成したゲームオブジェクトを破棄する処理
	public void disposeThisScene() {
		// A Unity object converts to false when null or destroyed, so characters whose step never
		// ran are skipped; spawned characters are faded out rather than destroyed here.
		if (eventOsushi) { eventOsushi.setFadeout(); }
		if (eventRumia) { eventRumia.setFadeout(); }
		if (eventGonza) { eventGonza.setFadeout(); }
		if (eventNezu) { eventNezu.setFadeout(); }
		if (eventBunapi) { eventBunapi.setFadeout(); }
		if (eventBush) { eventBush.setFadeout(); }
		
		GameObject sText = Module_ThisGame.getGameObjectFromName ("SceneEvent");
		Destroy (sText);
		
		GameObject door = Module_ThisGame.getGameObjectFromName (nameDoor);
		if (door) { Destroy (door); }
		
		GameObject door2 = Module_ThisGame.getGameObjectFromName (nameDoor2);
		if (door2) { Destroy (door2); }
		
		sText = Module_ThisGame.getGameObjectFromName ("Title_Main Camera");
		Destroy (sText);
		
		return;
	}

	// シナリオ進行終了処理
	public void endScene () {		
		// eventCount is moved off 1000 before the scene is torn down, so the next ticks cannot
		// re-enter this method.
		Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");

		waitTime=10;
		eventCount = 2000;

		disposeThisScene ();
		
		// LoadLevelAdditive adds selectMap without unloading the current scene, which is why
		// disposeThisScene has to remove this scene's objects first.
		Application.LoadLevelAdditive ("selectMap");
		
		return;
	}
	
}
