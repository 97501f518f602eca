/*
 * Plays a scripted cutscene as a state machine: eventCount names the current step, and
 * executeNextCommand runs that step once, then sets the next step number and a tick delay in
 * waitTime. FixedUpdate calls updateMessage, checkClicked and executeNextCommand in that order. A
 * step is held back while a line is being revealed, while a message waits for a click, or while
 * waitTime is still counting down. Characters and props are created and later looked up by their
 * GameObject names, which the string fields hold. endScene starts a countdown in fadeoutCount, and
 * fadeOutThisScene uses it to fade to black, load the ending scene additively and then tear this
 * scene down.
 */
using UnityEngine;

/// <summary>
/// Uses the message and timing fields it inherits from EventScene (updateMessageCount,
/// displayMessageText, clickWaitTime, isMessageWaiting, eventCount, waitTime).
/// </summary>
public class EventScene_Stage006 : EventScene {
	// 登場キャラクター
	EventScene_Character eventRumia;
	EventScene_Character eventOsushi;
	EventScene_Character eventGonza;
	EventScene_Character eventNezu;
	EventScene_Character eventFlush;
	EventScene_Character eventKuma;
	EventScene_Character eventBunapi;
	// ぶんぴーズ
	EventScene_Character eventBunapies1;
	EventScene_Character eventBunapies2;
	EventScene_Character eventBunapies3;

	// BOX
	EventScene_Character eventBox;

	// カウンタ
	int loopCountA = 0;

	// データ
	string storyRumia = "RumiaEvent";
	string storyOsushi = "OsushiEvent";
	string storyGonza = "GonzaEvent";
	string storyNezu = "storyNezu";
	string storyFlush = "FlushEvent";
	string storyKuma = "KumaEvent";
	string storyBunapi = "BunapiEvent";
	string storyBunapies1 = "BunapiEvents1";
	string storyBunapies2 = "BunapiEvents2";
	string storyBunapies3 = "BunapiEvents3";
	string storyBox = "BoxEvent";

	/// <summary>
	/// Names of the three wall objects made at step 170. Step 310 swaps the left wall's sprite and
	/// step 370 destroys all three, finding each one by these names.
	/// </summary>
	string nameWallLeft = "wallName1";
	string nameWallRight = "wall2";
	string nameWallCenter = "wallAAA";

	// 島、シャワー
	string nameIsland = "IslandEvent";
	/// <summary>
	/// The island and the shower exist only from step 380, which creates them, to step 410, which
	/// destroys them by name while the black wall covers the screen.
	/// </summary>
	string nameShower = "ShowerEvent";


	// 会話描画用のゲームオブジェクト
	GameObject gObjAnimationIcon;

	// フェードアウトカウント
	int fadeoutCount = 0;


	/// <summary>
	/// Resets the inherited message state, then sets where and when the script begins.
	/// </summary>
	void Start () {
		this.updateMessageCount = 0;
		this.displayMessageText = string.Empty;
		this.clickWaitTime = 0;
		this.eventCount = 0;
		// The first step runs only after 100 FixedUpdate ticks have counted down in
		// executeNextCommand.
		this.waitTime = 100;
		// Written to a global before any step runs.
		ThisGameGlobal.rumiaScene = 0;

		// Overrides the 0 set a few lines up, so the script starts at step 170, the first case in
		// the switch.
		this.eventCount = 170;
	}


	/// <summary>
	/// Runs on Unity's fixed timestep, so every waitTime and fadeoutCount value in this class is a
	/// count of these ticks.
	/// </summary>
	void FixedUpdate () {
		// フェードアウト中なら処理を行わない
		if (this.fadeoutCount > 0) {
			// Decrements before fadeOutThisScene reads the value. endScene sets 61, so the first
			// fade tick sees 60. Message updates, clicks and script steps are all frozen for the
			// whole countdown.
			this.fadeoutCount--;
			fadeOutThisScene ();
			return;
		}
		
		// Message reveal and click handling run before the step check, so a message armed by one
		// step holds back the next step in the same frame.
		this.updateMessage ();
		this.checkClicked ();
		this.executeNextCommand ();
	}


	/// <summary>
	/// Runs at most one case per call, and only when no line is being revealed, no message waits
	/// for a click and waitTime has reached zero. Each case arms its own action and chooses the
	/// next eventCount and delay.
	/// </summary>
	public void executeNextCommand () {
		//行の更新処理中なら処理を行わない
		if (this.updateMessageCount > 0) return;
		
		//メッセージ表示中なら処理を行わない
		if (this.isMessageWaiting) return;
		
		//待ち時間中なら、処理を行わない。（カウントダウンする）
		if (this.waitTime > 0) {
			// Counts down one tick per call. For example, waitTime = 10 lets the next step run on
			// the 11th eligible call.
			this.waitTime--;
			return;
		}

		// Logs only when a step actually runs, because every blocked call has already returned.
		Debug.Log ("event :" + eventCount.ToString());		
		
		// Step numbers are not contiguous. Cases jump by assignment (186 to 190, 251 to 260 and so
		// on), and any value without a case, such as 2000 after endScene, does nothing.
		switch (this.eventCount) {		
			// 背景デカイオブジェクト
		case 170:
			Module_ThisGame.audioBGM_Play("chiisanagakutai",0.3f);	// bgmの再生

			// Builds the left, right and centre walls under the names held in nameWallLeft,
			// nameWallRight and nameWallCenter, so later steps can find them.
			Module_ThisGame.createScenarioBGObject
			(new Vector3(-2.75f,-0.3f,0f),nameWallLeft,"Sprites/Stage/scene_obj7_1",110,101,
			 new Vector3(1f,1f,0f),"Prefabs/SceneBGObject");

			Module_ThisGame.createScenarioBGObject
			(new Vector3(2.75f,-0.3f,0f),nameWallRight,"Sprites/Stage/scene_obj8",110,102,
			 new Vector3(1f,1f,0f),"Prefabs/SceneBGObject");

			Module_ThisGame.createScenarioBGObject
			(new Vector3(0f,-0.3f,0f),nameWallCenter,"Sprites/Stage/scene_obj9",200,103,
			 new Vector3(1f,1f,0f),"Prefabs/SceneBGObject");
			
			// Steps 170 and 180 both set their next step explicitly, so 171 to 179 are never
			// visited.
			this.waitTime = 10; 
			this.eventCount = 180;
			
			break;
			

		case 180:
			// Each character is created by name and then fetched back by that same name to get its
			// EventScene_Character component. The field stays null until its creating step has
			// run.
			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(-3.6f,0.1f,0f),new Vector3(2f,2f,2f),storyRumia,(int)CHARACTER_LIST.RUMIA,(int)DIRECTION.RIGHT);
			eventRumia = Module_ThisGame.getGameObjectFromName(storyRumia).GetComponent<EventScene_Character>();
			eventRumia.setOrderInLayer(122);
			
			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(-1.9f,-0.3f,-1f),new Vector3(2f,2f,2f),storyOsushi,(int)CHARACTER_LIST.OSUSHI,(int)DIRECTION.LEFT);
			eventOsushi = Module_ThisGame.getGameObjectFromName(storyOsushi).GetComponent<EventScene_Character>();
		        eventOsushi.setOrderInLayer(20);
		        eventOsushi.setDirection((int)DIRECTION.LEFT);
			// The second setOrderInLayer call comes last, so the value in effect afterwards is the
			// one from that call.
			eventOsushi.setOrderInLayer(123);

			this.eventCount ++;
			this.waitTime = 10;		
			break;


		case 181:
			// Both characters start walking in the same tick. The 180-tick wait leaves time for
			// the walk before the first line.
			eventRumia.moveEventObject(new Vector2(3f,0f),3,true,true,"isWalk");
			eventOsushi.moveEventObject(new Vector2(2.5f,0f),3,true,true,"isWalk");
			this.eventCount ++;
			this.waitTime = 180;
			break;
			
		case 182:
			// The usual message pattern: set the text, compute how long it stays on screen with
			// calcDisplayTime, and arm updateMessageCount so the following steps wait for the
			// message to finish.
			this.displayMessageText = "宝物堆成的山啊———！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			eventOsushi.setDirection((int)DIRECTION.RIGHT);
			this.eventCount++;
			this.waitTime = 10;
			break;
			
		case 183:
			eventRumia.resetAnimation("isWait");		
			
			this.displayMessageText = "终于成功了、没有白来一趟呢！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			this.eventCount++;
			this.waitTime = 10;		
			break;
	
			
			
		case 184:
			Module_ThisGame.audioBGM_Play("NONE",0.3f);	// bgmの再生 b4:休止
		
			this.displayMessageText = "且慢————！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			this.eventCount ++;
			this.waitTime = 10;
			break;
			
		case 185:
			this.displayMessageText = "等一下！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			this.eventCount ++;
			this.waitTime = 10;
			break;
		
		case 186:
			eventRumia.setDirection((int)DIRECTION.LEFT);
			this.waitTime = 20;
			// Jumps straight to the next scripted block at step 190.
			this.eventCount = 190;		
			break;
			
		case 190:
			Module_ThisGame.audioBGM_Play("debu",0.3f);	// bgmの再生
		
			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(-5.9f,0.4f,0f),new Vector3(2f,2f,2f),storyGonza,(int)CHARACTER_LIST.GONZA,(int)DIRECTION.RIGHT);
			eventGonza = Module_ThisGame.getGameObjectFromName(storyGonza).GetComponent<EventScene_Character>();
			eventGonza.setOrderInLayer(120);
			eventGonza.setDirection((int)DIRECTION.LEFT);
			// Gonza and Nezu both walk 5 units right from off screen. waitTime 160 gives the walk
			// time to finish before step 200.
			eventGonza.moveEventObject(new Vector2(5f,0f),5,true,true,"isWalk");

			
			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(-6.4f,0.2f,0f),new Vector3(2f,2f,2f),storyNezu,(int)CHARACTER_LIST.NEZU,(int)DIRECTION.LEFT);
			eventNezu = Module_ThisGame.getGameObjectFromName(storyNezu).GetComponent<EventScene_Character>();
			eventNezu.setOrderInLayer(121);
			eventNezu.moveEventObject(new Vector2(5f,0f),5,true,true,"isWalk");
			
			// Both steps 190 and 200 move Gonza and Nezu, and step 200 adds a diagonal move on top
			// of the walk started here.
			this.waitTime = 160;
			this.eventCount = 200;		
			break;
			
		case 200:
			eventRumia.setDirection((int)DIRECTION.RIGHT);
			
			eventGonza.moveEventObject(new Vector2(1.2f,0.6f),5,true,true,"isWalk");
			eventNezu.moveEventObject(new Vector2(1f,0.8f),5,true,true,"isWalk");
	
			this.waitTime = 50;
			this.eventCount = 210;	
			break;
			
		case 210:
			eventGonza.setDirection((int)DIRECTION.RIGHT);
			this.waitTime = 10;
			this.eventCount = 220;		
			break;
			
		case 220:
			// 飛び降り
			eventGonza.moveEventObject(new Vector2(0f,0.6f),6,false,false,"isWalk");
			// Together with step 230, this makes a hop: the move up by 0.6 here is undone by the
			// move down by 0.6 twenty ticks later, so Gonza ends at the same height.
			this.waitTime = 20;
		
			this.eventCount = 230;		
			break;
			
		case 230:
			// 着地
			eventGonza.moveEventObject(new Vector2(0f,-0.6f),6,false,false,"isWalk");

			this.displayMessageText = "这宝物、我权左大人收下了！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			this.waitTime = 20;				
			

			
			this.eventCount = 240;		
			break;
			
		case 240:
			this.displayMessageText = "先下手为强！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			
			eventNezu.moveEventObject(new Vector2(1f,0f),6,true,true,"isWalk");
			this.waitTime = 20;
			
			this.eventCount = 250;		
			break;
			
			
		case 250:
			this.eventNezu.setDirection((int)DIRECTION.LEFT);
			// Steps 250 and 251 set no waitTime, so each runs on the first call after the previous
			// step and its message are finished.
			this.eventCount ++;	
			break;
			
		case 251:
			this.eventCount = 260;		
			break;		
			
			
			// 地震シーン
		case 260:
			Module_ThisGame.audioBGM_Play("NONE",0.3f);	// bgmの再生
		
			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(0f,1.5f,0f),new Vector3(1f,1f,1f),storyFlush,8,(int)DIRECTION.RIGHT);
			eventFlush = Module_ThisGame.getGameObjectFromName(storyFlush).GetComponent<EventScene_Character>();
			eventFlush.setOrderInLayer(120);

			this.waitTime = 60;
			this.eventCount = 270;
			
			break;
			
		case 270:
			this.displayMessageText = "怎、怎么了！　发生什么事了！？";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			// Starts the camera shake here. It is stopped only at step 390 by resetShake.
			CameraUpdate.setShake (1,-1);
			this.eventCount = 280;
			break;
			
		case 280:
			// Random.Range with int bounds excludes the upper bound, so each character gets
			// direction value 0 or 1 at random.
			this.eventRumia.setDirection(Random.Range(0,2));
			this.eventOsushi.setDirection(Random.Range(0,2));
			this.eventGonza.setDirection(Random.Range(0,2));
			this.eventNezu.setDirection(Random.Range(0,2));

			this.waitTime = 20;
		
			// loopCountA is never reset. Step 280 repeats every 20 ticks, and on the fourth visit
			// (count 4 > 3) it shows the collapse line and moves on to 290, so the faces are
			// shuffled four times.
			this.loopCountA ++;
			if (this.loopCountA > 3) {
				this.displayMessageText = "糟了、遗迹要塌了！";
				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 290;
			}
		
			break;
	
		case 290:
			// This step does not set clickWaitTime, so the "！" line keeps the display time
			// computed at step 290.
			Module_ThisGame.audioBGM_Play("05_kisya",0.3f);	// bgmの再生
		
			this.displayMessageText = "这样下去会被压成薄饼的！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			
			eventNezu.setDirection((int)DIRECTION.RIGHT);
			eventGonza.setDirection((int)DIRECTION.LEFT);
			
			eventNezu.moveEventObject(new Vector2(1f,-0.9f),5,true,true,"isWalk");
			eventGonza.moveEventObject(new Vector2(1f,-0.9f),5,true,true,"isWalk");

			this.waitTime = 30;
			this.eventCount = 300;
			break;
			
			// 向きの変更とかも
		case 300:
			this.eventNezu.setDirection((int)DIRECTION.LEFT);
			this.eventGonza.setDirection((int)DIRECTION.RIGHT);

			this.waitTime = 10;
			this.eventCount = 310;
			break;
			
		case 310:
			this.displayMessageText = "！";
			this.updateMessageCount = 10;

			// Finds the left wall by name and swaps in a second sprite on the existing object.
			Module_ThisGame.getGameObjectFromName(nameWallLeft).GetComponent<SpriteRenderer>().sprite 
				= Module_ThisGame.getSpriteFromSingle("Sprites/Stage/scene_obj7_2");
				
			this.waitTime = 30;
			this.eventCount = 320;
			break;
			
			
		case 320:
			eventRumia.setDirection((int)DIRECTION.LEFT);
			eventOsushi.setDirection((int)DIRECTION.RIGHT);
			
			this.displayMessageText = "啊、熊先生！　是来救我的吗！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;

			// Kuma and Bunapi are first created at this step. Step 370 fades them out, so the
			// steps must keep that order.
			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(-2.7f,0.2f,0f),new Vector3(2f,2f,1f),storyKuma,9,(int)DIRECTION.RIGHT);

			eventKuma = Module_ThisGame.getGameObjectFromName(storyKuma).GetComponent<EventScene_Character>();
			eventKuma.setDirection((int)DIRECTION.LEFT);
			eventKuma.setOrderInLayer(120);

			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(-3.4f,0.4f,0f),new Vector3(2f,2f,1f),storyBunapi,1,(int)DIRECTION.RIGHT);

			eventBunapi = Module_ThisGame.getGameObjectFromName(storyBunapi).GetComponent<EventScene_Character>();
			eventBunapi.setDirection((int)DIRECTION.LEFT);
			eventBunapi.setOrderInLayer(119);
			
			// No waitTime is set, so step 330 runs as soon as the line shown here is finished.
			this.eventCount = 330;
			break;
			
		case 330:
			// The -10 moves send everyone off the left edge in groups: Rumia and Osushi first,
			// then Nezu and Gonza 120 ticks later, then Bunapi and Kuma 40 ticks after that.
			eventRumia.moveEventObject(new Vector2(-10f,0f),4,true,true,"isWalk");
			eventOsushi.moveEventObject(new Vector2(-10f,0f),4,true,true,"isWalk");
			this.eventCount = 340;
			this.waitTime = 120;
			break;
			
		case 340:
			eventNezu.moveEventObject(new Vector2(-10f,0f),6,true,true,"isWalk");
			eventGonza.moveEventObject(new Vector2(-10f,0f),6,true,true,"isWalk");
			this.waitTime = 40;
			this.eventCount = 350;
			break;
			

			
		case 350:
			eventKuma.setDirection((int)DIRECTION.RIGHT);
			eventBunapi.setDirection((int)DIRECTION.RIGHT);
			
			eventBunapi.moveEventObject(new Vector2(-10f,0f),6,true,true,"isWalk");
			
			eventKuma.moveEventObject(new Vector2(-10f,0f),6,true,true,"isWalk");
			this.waitTime = 140;
			this.eventCount = 360;
			break;

			
			// 場面切り替え
		case 360:
			// The black wall goes up first, and 10 ticks later step 370 removes the characters and
			// walls behind it.
			Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");
			this.waitTime = 10;
			this.eventCount = 370;
			break;
			
		case 370:
			
			// Every character used here must already have been created by an earlier step: Flush
			// at 260, Kuma and Bunapi at 320. Reordering steps so this runs first would dereference
			// a null field.
			eventRumia.setFadeout();
			eventOsushi.setFadeout();
			eventGonza.setFadeout();
			eventBunapi.setFadeout();
			eventNezu.setFadeout();
			eventKuma.setFadeout();
			eventFlush.setFadeout();
			
			
			// Only the walls are destroyed by name. The characters are sent setFadeout just above.
			Object.Destroy(Module_ThisGame.getGameObjectFromName(nameWallLeft));
			Object.Destroy(Module_ThisGame.getGameObjectFromName(nameWallCenter));
			Object.Destroy(Module_ThisGame.getGameObjectFromName(nameWallRight));
	
			this.waitTime = 10;
			this.eventCount = 380;
			break;
			
			
		case 380:
			// Reuses the existing "op_bg" object and replaces only its sprite to change the
			// background.
			Module_ThisGame.getGameObjectFromName ("op_bg").GetComponent<SpriteRenderer> ().sprite
			= Module_ThisGame.getSpriteFromSingle("Sprites/Opening/scene_bg3");

			Module_ThisGame.createScenarioBGObject
			(new Vector3(0f,-0.5f,0f),nameIsland,"Sprites/Stage/scene_obj10",110,101,
			 new Vector3(1f,1f,0f),"Prefabs/SceneBGObject");

			Module_ThisGame.createScenarioBGObject
			(new Vector3(-0.15f,0.7f,0f),nameShower,"Sprites/Stage/scene_obj11",201,111,
			 new Vector3(1f,1f,0f),"Prefabs/SceneBGObject");
			
			this.eventCount = 390;
			this.waitTime = 120;
			break;
			
		case 390:
			Module_ThisGame.audioBGM_Play("NONE",0.3f);	// bgmの再生
		
			// 発生させるパーティクル・・・water 
			CameraUpdate.resetShake ();
			// Creates the rain under the name "rainObject", which disposeThisScene looks up and
			// destroys at the end.
			Module_ThisGame.createPrefabs(new Vector3(0f,5f,0f),"Prefabs/particle_rain","rainObject");
			
			this.eventCount = 400;
			this.waitTime = 220;
			break;
			
			// 場面切り替え
		case 400:
			// Same black-wall cover as step 360, with a 25-tick wait before step 410 swaps the
			// background and removes the island and the shower.
			Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");
			this.waitTime = 25;
			this.eventCount = 410;
			break;
		
		case 410:
			Module_ThisGame.getGameObjectFromName ("op_bg").GetComponent<SpriteRenderer> ().sprite
			= Module_ThisGame.getSpriteFromSingle("Sprites/Opening/scene_bg1");

			// 遺跡の背景を消去
			Object.Destroy(Module_ThisGame.getGameObjectFromName(nameIsland));
			Object.Destroy(Module_ThisGame.getGameObjectFromName(nameShower));
	
			this.waitTime = 20;
			this.eventCount = 420;
			break;
			
		case 420:
			// Step 420 builds the ending set: music, a new mask sprite, the tree and cave props,
			// and three Bunapies.
			Module_ThisGame.audioBGM_Play("hurubitamelody",0.3f);	// bgmの再生
		
			//　マスク変えて
			Module_ThisGame.getSpriteRendererFromName("scene_mask1").sprite 
				= Module_ThisGame.getSpriteFromSingle("Sprites/Stage/scene_mask1");
			
			Module_ThisGame.createScenarioBGObject
				(new Vector3(-1.2f,0f,0f),"tree1","Sprites/Ending/scene_obj4",10,10,
				 new Vector3(1f,1f,1f),"Prefabs/SceneBGObject");

			Module_ThisGame.createScenarioBGObject
				(new Vector3(2.8f,-0.2f,0f),"cave","Sprites/Ending/scene_obj5",10,10,
				 new Vector3(1f,1f,1f),"Prefabs/SceneBGObject");
			// The cave's sortingOrder is raised to 11 after creation, so it draws above the tree,
			// which was created with the same arguments.
			SpriteRenderer cave = Module_ThisGame.getGameObjectFromName("cave").GetComponent<SpriteRenderer>();
			cave.sortingOrder = 11;

			// ぶんぴーズ1
			Module_ThisGame.createScenarioEventCharacter 
			(new Vector3(-0.8f,0.1f,0f),new Vector3(2f,2f,2f),storyBunapies1,1,(int)DIRECTION.RIGHT);
			eventBunapies1 = Module_ThisGame.getGameObjectFromName(storyBunapies1).GetComponent<EventScene_Character>();
			eventBunapies1.setOrderInLayer (122);
			eventBunapies1.setDirection ((int)DIRECTION.LEFT);
			// All three Bunapies start in the "isRotate" animation. Step 440 switches only the
			// first one to waving, and step 460 switches it back.
			eventBunapies1.setAnimation ("isRotate");


			// ぶんぴーズ2
			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(-1.8f,0.1f,0f),new Vector3(2f,2f,2f),storyBunapies2,1,(int)DIRECTION.RIGHT);
			eventBunapies2 = Module_ThisGame.getGameObjectFromName(storyBunapies2).GetComponent<EventScene_Character>();
			eventBunapies2.setOrderInLayer (122);
			eventBunapies2.setDirection ((int)DIRECTION.LEFT);
			eventBunapies2.setAnimation ("isRotate");

			// ぶんぴーズ3
			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(-2.8f,0.1f,0f),new Vector3(2f,2f,2f),storyBunapies3,1,(int)DIRECTION.RIGHT);
			eventBunapies3 = Module_ThisGame.getGameObjectFromName(storyBunapies3).GetComponent<EventScene_Character>();
			eventBunapies3.setOrderInLayer (122);
			eventBunapies3.setAnimation ("isRotate");
			eventBunapies3.setDirection ((int)DIRECTION.RIGHT);


			this.eventCount = 430;
			this.waitTime = 120;
			break;

			// ルーミア・オーシュ登場
		case 430:
			
			// Creates Rumia again under the same name that was faded at step 370 and reassigns
			// eventRumia to the object found by that name. Osushi below follows the same pattern.
			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(3.7f,0.2f,0f),new Vector3(2f,2f,1f),storyRumia,(int)CHARACTER_LIST.RUMIA,(int)DIRECTION.RIGHT);

			eventRumia = Module_ThisGame.getGameObjectFromName(storyRumia).GetComponent<EventScene_Character>();
			
			eventRumia.setDirection((int)DIRECTION.LEFT);
			eventRumia.setOrderInLayer(120);
			eventRumia.moveEventObject(new Vector2(-3f,0f),5,true,true,"isWalk");
			
			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(4.2f,-0.2f,0f),new Vector3(2f,2f,1f),storyOsushi,(int)CHARACTER_LIST.OSUSHI,(int)DIRECTION.RIGHT);
			eventOsushi = Module_ThisGame.getGameObjectFromName(storyOsushi).GetComponent<EventScene_Character>();
			
			eventOsushi.setDirection((int)DIRECTION.RIGHT);
			eventOsushi.setOrderInLayer(122);
			eventOsushi.moveEventObject(new Vector2(-3f,0f),5,true,true,"isWalk");
			
			this.waitTime = 120;
			this.eventCount ++;

		break;

		case 431:
			this.displayMessageText = "那个遗迹原来是为了让地下的水喷出来的机关啊。";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			this.eventCount = 440;
			break;

		
		case 440:
			// Turns the old flag off before the new one is turned on. Step 460 does the reverse to
			// restore rotation.
			eventBunapies1.resetAnimation("isRotate");
			eventBunapies1.setAnimation("isWaveHand");
		
			Module_ThisGame.createScenarioEventCharacter 
			(new Vector3(-0.2f,-0.2f,0f),new Vector3(2f,2f,1f),storyBox,10,(int)DIRECTION.RIGHT);
		
			eventBox = Module_ThisGame.getGameObjectFromName(storyBox).GetComponent<EventScene_Character>();
			eventBox.setDirection((int)DIRECTION.LEFT);
			eventBox.setOrderInLayer(120);

			this.eventCount ++;
			this.waitTime=60;
			break;
			
		case 441:
			this.displayMessageText = "要给我降雨的谢礼吗？\u3000谢谢！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			eventRumia.moveEventObject(new Vector2(-0.3f,-0.3f),2,true,true,"isWalk");
			this.waitTime = 40;
			this.eventCount = 450;
			break;
			
			
		case 450:
			
			// Makes the balloon icon under the name "icon1" and keeps it in gObjAnimationIcon, so
			// step 460 or disposeThisScene can destroy it.
			Module_ThisGame.createAnimationIcon(new Vector3(-0.14f ,0.42f, 0f),"Prefabs/Balloon_test","icon1",1);
			gObjAnimationIcon = Module_ThisGame.getGameObjectFromName("icon1");
		
			this.displayMessageText = "里面是……啊、是项圈！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;

			eventBox.setAnimation("isOpen");
			this.eventCount = 460;
			this.waitTime = 60;
				
			break;
			
		case 460:
			// Destroys the balloon, but the field still holds the destroyed object. The Unity
			// truth test in disposeThisScene treats it as false and skips it.
			Object.Destroy(gObjAnimationIcon);
		
			eventBunapies1.setAnimation("isRotate");
			eventBunapies1.resetAnimation("isWaveHand");

			// The three Bunapies leave by moving 10 units left. The third one, which faced right
			// at step 420, moves the same way.
			eventBunapies1.moveEventObject(new Vector2(-10f,0f),2,false,true,"isWalk");
			eventBunapies2.moveEventObject(new Vector2(-10f,0f),2,false,true,"isWalk");
			eventBunapies3.moveEventObject(new Vector2(-10f,0f),2,false,true,"isWalk");
			this.eventCount = 470;
			this.waitTime = 30;									 
			break;
			
			
		case 470:
			this.displayMessageText = "嘿咻……嗯、很合适啊！　这个礼物真棒！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			
			eventRumia.setDirection((int)DIRECTION.RIGHT);
			eventOsushi.moveEventObject(new Vector2(-0.3f,0f),1,true,true,"isWalk");
			// Osushi shifts a little left and switches to the "isNeckWait" animation in the same
			// step.
			eventOsushi.setAnimation("isNeckWait");
			
			this.eventCount ++;
			this.waitTime = 30;
			break;
			
		case 471:
			this.displayMessageText = "好嘞、差不多该回去了。\n希望不会被妈妈骂……。";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;

			eventRumia.setDirection((int)DIRECTION.RIGHT);
			this.eventCount = 480;
			this.waitTime = 30;
			break;
			

		case 480:
			Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");
			this.waitTime = 25;
			this.eventCount = 490;
			break;
			
			
		case 490:
			Object.Destroy(Module_ThisGame.getGameObjectFromName("tree1"));
			Object.Destroy(Module_ThisGame.getGameObjectFromName("cave"));
					
			// Fades the ending-set characters behind the black wall from step 480. Gonza and Nezu
			// are not in this list because step 370 already faded them.
			eventRumia.setFadeout();
			eventOsushi.setFadeout();
		
			eventBunapies1.setFadeout();
			eventBunapies2.setFadeout();
			eventBunapies3.setFadeout();
			eventBox.setFadeout();
			this.waitTime = 20;
			this.eventCount = 500;
			break;
			
			// ねずみ
		case 500:
			// Gonza and Nezu are created again under their original names, and the fields are
			// reassigned for the final exchange.
			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(0.8f,0.4f,0f),new Vector3(2f,2f,2f),storyGonza,(int)CHARACTER_LIST.GONZA,(int)DIRECTION.RIGHT);
			eventGonza = Module_ThisGame.getGameObjectFromName(storyGonza).GetComponent<EventScene_Character>();
			eventGonza.setOrderInLayer(120);
			eventGonza.setDirection((int)DIRECTION.RIGHT);

			Module_ThisGame.createScenarioEventCharacter 
				(new Vector3(-0.9f,0.4f,0f),new Vector3(2f,2f,2f),storyNezu,(int)CHARACTER_LIST.NEZU,(int)DIRECTION.LEFT);
			eventNezu = Module_ThisGame.getGameObjectFromName(storyNezu).GetComponent<EventScene_Character>();
			eventNezu.setOrderInLayer(121);
			eventNezu.setDirection((int)DIRECTION.RIGHT);
			
			this.waitTime = 40;
			this.eventCount = 510;
			break;
			
		case 510:
			this.displayMessageText = "唉—唉……。\n到头来还是竹篮打水一场空啊……。　这波很亏。";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			
			this.waitTime =40;
			this.eventCount ++;
			
			break;
			
		case 511:
			this.displayMessageText = "是啊、老大。\n咱也只偷到了一枚金币而已。";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			
			this.waitTime = 40;
			this.eventCount ++;
			break;
			
		case 512:
			// Steps 512 and 513 make a 0.5-unit hop: up for 18 ticks, then back down, ending at
			// the start height.
			eventGonza.moveEventObject(new Vector2(0f,0.5f),10,false,true,"isWalk");
		
			this.waitTime = 18;
			this.eventCount ++;
			break;
			
		case 513:
			eventGonza.moveEventObject(new Vector2(0f,-0.5f),10,false,true,"isWalk");
			
			this.waitTime = 12;
			this.eventCount ++;
			break;
			
		case 514:
			this.displayMessageText = "什么、干得好啊鼠吉！　今晚吃大餐—！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			
			this.waitTime = 40;
			this.eventCount = 530;

			break;
		
		case 530:
			this.displayMessageText = "好咧、来个芝士火锅吧—！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			this.eventCount = 540;
			this.waitTime = 10;
			eventGonza.setDirection((int)DIRECTION.LEFT);
			eventGonza.moveEventObject(new Vector2(10f,0f),5,true,true,"isWalk");

			break;
			
		case 540:
			this.displayMessageText = "咱还想吃栗子！";
			this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
			this.updateMessageCount = 10;
			eventNezu.moveEventObject(new Vector2(10f,0f),5,true,true,"isWalk");
			this.eventCount = 550;
			this.waitTime = 120;
			break;
			

		case 550:
			// Step 540 gave a 120-tick wait for Nezu's walk-off before this step starts the
			// closing fade.
			this.endScene();
			break;


		}
	}


	// シーン終了処理
	public void disposeThisScene(){
		// オブジェクトの消去
		if (eventOsushi) eventOsushi.setFadeout ();
		// Like the check above it, each test uses Unity's object truth test, which is false for
		// fields that were never assigned and for destroyed objects. So any character not created
		// on the path taken is skipped.
		if (eventRumia) eventRumia.setFadeout ();
		if (eventGonza) eventGonza.setFadeout ();
		if (eventNezu) eventNezu.setFadeout ();
		if (eventFlush) eventFlush.setFadeout ();
		if (eventKuma) eventKuma.setFadeout ();
		if (eventBunapi) eventBunapi.setFadeout ();
		if (eventBunapies1) eventBunapies1.setFadeout ();
		if (eventBunapies2) eventBunapies2.setFadeout ();
		if (eventBunapies3) eventBunapies3.setFadeout ();
		if (eventBox) eventBox.setFadeout ();
		// The icon is destroyed only if step 450 created it and step 460 has not already destroyed
		// it.
		if (gObjAnimationIcon) Object.Destroy (gObjAnimationIcon);

		// The rain exists only if step 390 ran, so the lookup result is checked before Destroy.
		GameObject rain = Module_ThisGame.getGameObjectFromName ("rainObject");
		if (rain) Object.Destroy (rain);

		// Removes the objects named "SceneEvent" and "Title_Main Camera". These are looked up by
		// name and destroyed without the check used for the characters above.
		GameObject gObjEventScene = Module_ThisGame.getGameObjectFromName("SceneEvent");
		Object.Destroy (gObjEventScene);
		
		// メインカメラ
		GameObject gameMainCamera = Module_ThisGame.getGameObjectFromName ("Title_Main Camera");
		Object.Destroy (gameMainCamera);			
	}
	

	// シーン終了処理
	public void endScene(){
		// From 61, fadeOutThisScene sees 60 on the next tick, 12 on the 49th tick and 10 on the
		// 51st tick.
		this.fadeoutCount = 61; //60になった瞬間にフェードアウト用黒背景が作成される
		this.waitTime = 10;
		// No case handles 2000, so after the countdown executeNextCommand only counts this
		// waitTime down and runs no further step.
		this.eventCount = 2000;
	}

	/// <summary>
	/// Reacts to exactly three values of the countdown that FixedUpdate drives. Every other value
	/// does nothing.
	/// </summary>
	public void fadeOutThisScene(){
		switch (this.fadeoutCount) {
		case 60:
			Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");
				break;
		case 12:
			// Loads the ending scene additively, so this scene's objects stay until
			// disposeThisScene runs two ticks later.
			Application.LoadLevelAdditive ("storyEnding");
				break;
		case 10:
			// Runs while the black wall from value 60 still covers the screen, so the teardown is
			// hidden.
			this.disposeThisScene();
				break;
		}
	}


}
