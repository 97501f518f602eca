/*
 * Plays a scripted cutscene as a state machine that FixedUpdate steps: executeNextCommand reads
 * eventCount, performs one step (swapping background sprites, spawning characters through
 * Module_ThisGame, moving or animating them, showing a line of text, changing BGM), then stores
 * the next step number and a pause. A step runs only when updateMessageCount is not positive,
 * isMessageWaiting is false and waitTime has counted down to zero, so every line of text and every
 * pause holds the script. Characters are created under a name and fetched back by that same name
 * into the event fields, which later steps and disposeThisScene reuse. The last step fades out and
 * destroys the scene's objects and additively loads the selectMap scene.
 */
using UnityEngine;

public class EventScene_Stage004 : EventScene {

    /// <summary>
    /// Handles to spawned characters; each stays null until a step creates that character and
    /// fetches its EventScene_Character component, so any step that uses one must run after the
    /// step that assigns it.
    /// </summary>
    EventScene_Character eventRumia = null;
    EventScene_Character eventOsushi = null;
    EventScene_Character eventHukidashi = null;
    EventScene_Character eventGonza = null;
    EventScene_Character eventNezu = null;
    EventScene_Character eventBunapi = null;
    EventScene_Character eventBush = null;
    EventScene_Character eventFlush = null;
    EventScene_Character eventBushBunapi = null;

    /// <summary>
    /// Object names passed to createScenarioEventCharacter and then to getGameObjectFromName; each
    /// string is both the name given at creation and the key used to find the object again, so
    /// creation and lookup must use the same field.
    /// </summary>
    string storyRumia = "RumiaEvent";
    string storyOsushi = "OsushiEvent";
    string storyHukidashi = "HukidashiEvent";
    string storyGonza = "GonzaEvent";
    string storyNezu = "storyNezu";
    string storyBunapi = "storyBunapi";
    string storyBush = "EventBush";
    string storyFlush = "FlushEvent";
    string storyBushBunapi = "stroyBushBunapi";

	// Use this for initialization
	void Start () {
		// Zeroing the message counter here lets the first call to executeNextCommand get past its
		// first gate; only the 100-step wait then holds the script.
		this.updateMessageCount = 0;
		this.displayMessageText = string.Empty;
		this.clickWaitTime = 0;

		this.eventCount = 0;

		//最初のキャラクターが動き出すまでのウェイト
		this.waitTime = 100;
		
		ThisGameGlobal.rumiaScene = 0;
	}
	
	/// <summary>
	/// Runs once per fixed timestep, so every waitTime below counts fixed steps rather than
	/// rendered frames; executeNextCommand runs last in each step, after updateMessage and
	/// checkClicked.
	/// </summary>
	void FixedUpdate () {
		this.updateMessage();
		this.checkClicked();
		this.executeNextCommand();
	}
	
	//----------
	//	イベントを実行させる
	//----------
	public void executeNextCommand(){
		
		//アップデートしてきまーす
		if(this.updateMessageCount > 0){
			// While the message counter is positive the method returns before touching waitTime,
			// so a wait set in the same case as a message only starts counting once the message
			// gates clear.
			return;
		}
		
		//メッセージ掃きだし途中？
		if(this.isMessageWaiting){
			return;
		}
		
		//待つ
		if(this.waitTime > 0){
			// One step is removed per call; with waitTime 20 the switch is skipped for 20 calls
			// and runs on the 21st, when waitTime is already 0.
			this.waitTime--;
			return;
		}

		// Logs the step number every time the gates are passed, including repeatedly once
		// eventCount holds a value with no matching case.
		Debug.Log("event :" + eventCount);
		// Each case does one step's work and names the following case in eventCount; the numbers
		// only have to match an existing label. A case that sets no waitTime lets the next case
		// run on the very next call after the message gates clear, because waitTime is already 0
		// by then.
		switch(this.eventCount){
			case 0:
				// Replaces the sprites of existing objects found by name; case 180 swaps the same
				// two renderers back to other sprites for the second location.
				Module_ThisGame.getSpriteRendererFromName("op_bg").sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Opening/scene_bg2");
				Module_ThisGame.getSpriteRendererFromName("scene_mask1").sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Stage/scene_mask2");


				// The background object is named tree1 so that case 170 can find and destroy it by
				// that name.
				Module_ThisGame.createScenarioBGObject(new Vector3(-2.35f, 0.5f, 0), "tree1", "Sprites/Ending/scene_obj1", 10, 100);
				
				Module_ThisGame.audioBGM_Play("07_sanpo");
				
				// No wait is set, so the characters of case 10 appear on the next call.
				this.eventCount = 10;
				break;
			case 10:
				// Rumia is created sitting; case 30 clears isSit once the walker has arrived.
				Module_ThisGame.createScenarioEventCharacter(new Vector3(-0.5f, 0.4f, 0f),  new Vector3(2, 2, 2), this.storyRumia, (int)CHARACTER_LIST.RUMIA, (int)DIRECTION.RIGHT);
				this.eventRumia = Module_ThisGame.getGameObjectFromName(this.storyRumia).GetComponent<EventScene_Character>();
				this.eventRumia.setAnimation("isSit");
				this.eventRumia.setOrderInLayer(102);
				
				Module_ThisGame.createScenarioEventCharacter(new Vector3(0.5f, 0.2f, -1),  new Vector3(2, 2, 2), this.storyOsushi, (int)CHARACTER_LIST.OSUSHI, (int)DIRECTION.LEFT);
				this.eventOsushi = Module_ThisGame.getGameObjectFromName(this.storyOsushi).GetComponent<EventScene_Character>();
				this.eventOsushi.setOrderInLayer(20);
				this.eventOsushi.setDirection((int)DIRECTION.LEFT);
				this.eventOsushi.setOrderInLayer(103);
				
				this.eventCount = 20;
				this.waitTime = 100;
				break;
			
			case 20:
				// Dialogue pattern used by every text case below: the text goes into
				// displayMessageText, clickWaitTime is derived from it by calcDisplayTime with 2,
				// and updateMessageCount 10 holds executeNextCommand until it drops to 0.
				this.displayMessageText = "前面就是海，没法继续前进了。　怎么办呢……？";
				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 21;
				this.waitTime = 20;
				break;
			
			case 21:
				// The character kind is the literal 6 rather than a CHARACTER_LIST member; it is
				// passed through unchanged.
				Module_ThisGame.createScenarioEventCharacter(new Vector3(4.5f, -0.2f, 0),  new Vector3(2, 2, 2), this.storyBunapi, 6, (int)DIRECTION.RIGHT);
				this.eventBunapi = Module_ThisGame.getGameObjectFromName(this.storyBunapi).GetComponent<EventScene_Character>();
				this.eventBunapi.setDirection((int)DIRECTION.RIGHT);
				this.eventBunapi.moveEventObject(new Vector2 (-2.5f, 0.0f), 1, false, true, "isWalk");
				this.eventBunapi.setAnimation("isMove");
				this.eventBunapi.setOrderInLayer(101);
				
				// The 120-step wait gives the move started above time to play before case 30
				// clears its isMove animation.
				this.eventCount = 30;
				this.waitTime = 120;
				break;
			
			case 30:
				// Clears the isMove set in case 21 and Rumia's isSit set in case 10 before the
				// next line is shown.
				this.eventBunapi.resetAnimation("isMove");
				this.eventRumia.resetAnimation("isSit");
				this.displayMessageText = "啊、可以让我坐吗？";
				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 31;
				this.waitTime = 30;
				break;
			
			case 31:
				// Adds no action and only inserts a further 50-step pause between the two lines of
				// cases 30 and 32.
				this.eventCount = 32;
				this.waitTime = 50;
				break;
			
			case 32:
				this.displayMessageText = "谢谢、蘑菇君！";
				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 33;
				this.waitTime = 30;
				break;
			
			case 33:
				this.eventRumia.moveEventObject(new Vector2 (1.5f, 0.0f), 1, true, true, "isWalk");
				
				this.eventCount = 34;
				this.waitTime = 30;
				break;
			
			case 34:
				// The walk animation is cleared before the jump move starts, so the two animations
				// are not left set together.
				this.eventRumia.resetAnimation("isWalk");
				this.eventRumia.moveEventObject(new Vector2 (1.7f, 0.0f), 4, true, true, "isJump");
				
				this.eventCount = 35;
				this.waitTime = 10;
				break;
				
			case 35:
				this.eventOsushi.moveEventObject(new Vector2 (1.5f, 0.0f), 3, true, true, "isWalk");
				
				this.eventCount = 40;
				this.waitTime = 100;
				break;
			
			case 40:
				this.displayMessageText = "前方会有些什么呢。　好兴奋啊！";
				// All three characters are given the same 4.0 x offset in one step while the line
				// is displayed, so they leave together.
				this.eventRumia.moveEventObject(new Vector2 (4.0f, 0.0f), 2, false, true, "isWalk");
				this.eventOsushi.moveEventObject(new Vector2 (4.0f, 0.0f), 2, false, true, "isWalk");
				this.eventBunapi.moveEventObject(new Vector2 (4.0f, 0.0f), 2, true, false, "isMove");
				
				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 50;
				this.waitTime = 120;
				break;
			
			case 50:
				// No wait is set, so case 100 spawns the next pair on the next call after the BGM
				// change.
				Module_ThisGame.audioBGM_Play("debu");
				this.eventCount = 100;
				break;
									
			case 100:
				// Gonza and Nezu are created under their name fields and immediately fetched back
				// by those names; case 270 repeats this for the second location.
				Module_ThisGame.createScenarioEventCharacter(new Vector3(-5.9f, 0.4f, 0f), new Vector3(2, 2, 2), this.storyGonza, (int)CHARACTER_LIST.GONZA, (int)DIRECTION.RIGHT);
				this.eventGonza = Module_ThisGame.getGameObjectFromName(this.storyGonza).GetComponent<EventScene_Character>();
				this.eventGonza.setDirection((int)DIRECTION.LEFT);
				this.eventGonza.setOrderInLayer(101);
				this.eventGonza.moveEventObject(new Vector2 (4.0f, 0.0f), 6, true, true, "isWalk");
				
				Module_ThisGame.createScenarioEventCharacter(new Vector3(-5.0f, 0.3f, 0f), new Vector3(2, 2, 2), this.storyNezu, (int)CHARACTER_LIST.NEZU, (int)DIRECTION.RIGHT);
				this.eventNezu = Module_ThisGame.getGameObjectFromName(this.storyNezu).GetComponent<EventScene_Character>();
				this.eventNezu.moveEventObject(new Vector2 (4.0f, 0.0f), 6, true, true, "isWalk");
				this.eventNezu.setOrderInLayer(102);
				
				this.eventCount = 110;
				this.waitTime = 140;
				break;
							
			case 110:
				this.eventNezu.setDirection((int)DIRECTION.LEFT);
				this.displayMessageText = "鼠吉「不好啦！　船已经走了！」";
				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 120;
				this.waitTime = 30;
				break;
				
			case 120:
				this.eventNezu.setDirection((int)DIRECTION.RIGHT);
				this.eventNezu.moveEventObject(new Vector2 (1.7f, 0.0f), 1, true, true, "isWalk");
				this.displayMessageText = "鼠吉「看来只能游泳了！　快跳进去吧！」";
				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 130;
				break;
				
			case 130:
				// The message text for this step is set alongside a move for each character, so
				// the movement plays while the line is shown.
				this.eventGonza.resetAnimation("isPanic");
				this.displayMessageText = "权左「诶—！　要游泳吗—……」";
				this.eventGonza.moveEventObject(new Vector2 (2.6f, 0.0f), 2, true, true, "isWalk");
				this.eventNezu.moveEventObject(new Vector2 (0.5f, -0.2f), 2, false, true, "isWalk");

				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 140;
				break;
				
			case 140:
				// The swim animation is set before the move so it is active while Nezu crosses;
				// case 250 applies the same order to Gonza.
				this.eventNezu.setAnimation("isSwim");
				this.eventNezu.moveEventObject(new Vector2 (4.8f, 0.0f), 2, false, true, "isWalk");
				
				this.displayMessageText = "鼠吉「老大！　快来！」";
				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.waitTime = 60;

				this.eventCount = 150;
				break;
				
			case 150:
				this.eventGonza.moveEventObject(new Vector2 (0.5f, -0.2f), 2, false, true, "isWalk");
				
				this.eventCount = 160;
				this.waitTime = 40;
				break;
			case 160:
				this.eventGonza.setAnimation("isSwim");
				this.eventGonza.moveEventObject(new Vector2 (4.5f, 0.0f), 2, false, true, "isWalk");

				// The 160-step pause lets Gonza's swim finish before case 170 fades everything
				// out.
				this.waitTime = 160;
				this.eventCount = 170;
				break;

			case 170:
				// A black fade object is created while all five first-half characters fade out,
				// and tree1 is removed before the background is swapped in case 180.
				Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");

				this.eventGonza.setFadeout();
				this.eventNezu.setFadeout();
				this.eventRumia.setFadeout();
				this.eventOsushi.setFadeout();
				this.eventBunapi.setFadeout();

				//木を消す
				Destroy(Module_ThisGame.getGameObjectFromName("tree1"));
				
				// Ten steps pass between the fade and the background swap of case 180.
				this.eventCount = 180;
				this.waitTime = 10;
				break;
				
			case 180:
				//背景を変更
				Module_ThisGame.getSpriteRendererFromName("op_bg").sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Opening/scene_bg1");
				// Mirror of case 0: the same two renderers get the sprites for the ruins location.
				Module_ThisGame.getSpriteRendererFromName("scene_mask1").sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Stage/scene_mask1");

				this.waitTime = 10;
				this.eventCount = 190;
				break;
			case 190:
				// A new tree1 is created under the name destroyed in case 170, twenty steps later,
				// along with a cave object.
				Module_ThisGame.createScenarioBGObject(new Vector3(-1.2f, 0, 0), "tree1", "Sprites/Ending/scene_obj4", 10, 80, new Vector3(1, 1, 1));
				Module_ThisGame.createScenarioBGObject(new Vector3(2.8f, -0.2f, 0), "cave", "Sprites/Ending/scene_obj5", 10, 90, new Vector3(1, 1, 1));
				
				// The bush uses the literal kind 7 at scale 0.7; resetting isMove keeps it still
				// until case 320 sets isMove again.
				Module_ThisGame.createScenarioEventCharacter(new Vector3(-1.5f, 0.7f, 0f),  new Vector3(0.7f, 0.7f, 1), this.storyBush, 7, (int)DIRECTION.RIGHT);
				this.eventBush = Module_ThisGame.getGameObjectFromName(this.storyBush).GetComponent<EventScene_Character>();
				this.eventBush.resetAnimation("isMove");
				this.eventBush.setOrderInLayer(100);
				
				this.waitTime = 10;
				this.eventCount = 200;
				break;
				
			case 200:
				// Rumia and Osushi are created again under the same names and the fields are
				// reassigned, replacing the handles from the first half that case 170 faded.
				Module_ThisGame.createScenarioEventCharacter(new Vector3(-5.5f, 0.4f, 0f),  new Vector3(2, 2, 2), this.storyRumia, (int)CHARACTER_LIST.RUMIA, (int)DIRECTION.RIGHT);
				this.eventRumia = Module_ThisGame.getGameObjectFromName(this.storyRumia).GetComponent<EventScene_Character>();
				this.eventRumia.setOrderInLayer(101);
				
				Module_ThisGame.createScenarioEventCharacter(new Vector3(-3.8f, 0.2f, -1),  new Vector3(2, 2, 2), this.storyOsushi, (int)CHARACTER_LIST.OSUSHI, (int)DIRECTION.LEFT);
				this.eventOsushi = Module_ThisGame.getGameObjectFromName(this.storyOsushi).GetComponent<EventScene_Character>();
				this.eventOsushi.setOrderInLayer(102);
				this.eventOsushi.setDirection((int)DIRECTION.LEFT);
				
				this.eventRumia.moveEventObject(new Vector2 (3.0f, 0.0f), 3, true, true, "isWalk");
				this.eventOsushi.moveEventObject(new Vector2 (3.0f, 0.0f), 3, true, true, "isWalk");
				
				this.eventCount = 210;
				this.waitTime = 100;
				break;
							
			case 210:
				this.displayMessageText = "啊！";
				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 220;
				this.waitTime = 20;
				break;
			
			case 220:
				this.displayMessageText = "这里就是有宝藏的遗迹了！";
				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 230;
				this.waitTime = 10;
				break;
			
			case 230:
				this.eventRumia.setAnimation("isReadStonePlane");
				// The flush character uses order 120, above every other order used in this scene
				// (99 to 103); case 240 fades it out.
				Module_ThisGame.createScenarioEventCharacter(new Vector3(-2.38f, 0.3f, 0),  new Vector3(1.2f, 1.2f, 1), this.storyFlush, 8, (int)DIRECTION.RIGHT);
				this.eventFlush = Module_ThisGame.getGameObjectFromName(this.storyFlush).GetComponent<EventScene_Character>();
				this.eventFlush.setOrderInLayer(120);
				
				this.displayMessageText = "石板的光变强了。";
				this.eventOsushi.setDirection((int)DIRECTION.RIGHT);
				this.eventOsushi.setAnimation("isBark");

				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 240;
				this.waitTime = 10;
				break;
			
			case 240:
				// The flush fades as Rumia stops reading and both characters walk off together.
				this.eventFlush.setFadeout();
				
				this.eventRumia.resetAnimation("isReadStonePlane");
				this.displayMessageText = "好嘞、进去看看吧！";
				this.eventRumia.moveEventObject(new Vector2 (5.0f, 0.0f), 4, true, true, "isWalk");
				this.eventOsushi.resetAnimation("isBark");
				this.eventOsushi.moveEventObject(new Vector2 (5.0f, 0.0f), 4, true, true, "isWalk");
				this.eventOsushi.setDirection((int)DIRECTION.LEFT);

				this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
				this.updateMessageCount = 10;

				this.eventCount = 250;
				this.waitTime = 90;
				break;

            case 250:
            	// Both leave the screen here, and case 260 then changes the BGM for Gonza and
            	// Nezu's arrival.
            	this.eventOsushi.setFadeout();
            	this.eventRumia.setFadeout();
                this.eventCount = 260;
                this.waitTime = 10;
                break;
                
            case 260:
                Module_ThisGame.audioBGM_Play("debu");
                this.eventCount = 270;
                break;

            case 270:
                // Same spawn pattern as case 100, with Gonza starting at x -5.9 and Nezu at x
                // -5.0.
                Module_ThisGame.createScenarioEventCharacter(new Vector3(-5.9f, 0.4f, 0f), new Vector3(2, 2, 2), this.storyGonza, (int)CHARACTER_LIST.GONZA, (int)DIRECTION.RIGHT);
                this.eventGonza = Module_ThisGame.getGameObjectFromName(this.storyGonza).GetComponent<EventScene_Character>();
				this.eventGonza.setOrderInLayer(101);
                this.eventGonza.setDirection((int)DIRECTION.LEFT);
                this.eventGonza.moveEventObject(new Vector2 (4.0f, 0.0f), 1, true, true, "isWalk");

                Module_ThisGame.createScenarioEventCharacter(new Vector3(-5.0f, 0.2f, 0f), new Vector3(2, 2, 2), this.storyNezu, (int)CHARACTER_LIST.NEZU, (int)DIRECTION.LEFT);
                this.eventNezu = Module_ThisGame.getGameObjectFromName(this.storyNezu).GetComponent<EventScene_Character>();
				this.eventNezu.setOrderInLayer(102);
                this.eventNezu.moveEventObject(new Vector2 (4.0f, 0.0f), 2, true, true, "isWalk");

                this.eventCount = 280;
                this.waitTime = 140;
                break;

            case 280:
                this.displayMessageText = "权左「呼—……。　好歹是抓着船舷来到这里了。」";
                this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
                this.updateMessageCount = 10;

                this.eventCount = 290;
                this.waitTime = 30;
                break;

            case 290:
                // Nezu faces left for this line and right for the next, turning between speakers.
                this.eventNezu.setDirection((int)DIRECTION.LEFT);
                this.displayMessageText = "鼠吉「刚才被鲨鱼咬住尾巴的时候真是太险了！」";
                this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
                this.updateMessageCount = 10;

                this.eventCount = 300;
                break;
                
            case 300:
                this.eventNezu.setDirection((int)DIRECTION.RIGHT);
                this.displayMessageText = "鼠吉「话说回来、这遗迹看起来让人毛骨悚然啊。\n　　　貌似会有妖怪……。」";
                this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
                this.updateMessageCount = 10;

                this.waitTime = 60;
                this.eventCount = 310;
                break;
                
            case 310:
                this.eventNezu.setDirection((int)DIRECTION.LEFT);
                this.displayMessageText = "权左「不用担心！\n　　　　有我权左大人在、妖怪什么的还不是小菜一碟！」";
                this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
                this.updateMessageCount = 10;

                this.eventCount = 311;
                this.waitTime = 40;
                break;
                
            case 311:
            	Module_ThisGame.audioBGM_Play(string.Empty);
            	// Sixty steps pass after the BGM call before the bush starts moving in case 320.
            	this.waitTime = 60;
            	this.eventCount = 320;
            	break;
            
            case 320:
                // Sets the isMove animation that case 190 cleared.
                this.eventBush.setAnimation("isMove");
                
                this.waitTime = 20;
                this.eventCount = 330;
                break;
                
            case 330:
                // Both characters step with the fourth argument false, unlike the earlier
                // walk-offs that pass true.
                this.eventGonza.moveEventObject(new Vector2 (1.0f, 0.0f), 6, false, false, "isWalk");
                this.eventNezu.setDirection((int)DIRECTION.LEFT);
                this.eventNezu.moveEventObject(new Vector2 (0.2f, 0.0f), 5, false, false, "isWalk");
                
                this.waitTime = 40;
                this.eventCount = 340;
                break;
                
            case 340:
                // Gonza turns right here, and case 383 turns him left again before he runs.
                this.eventGonza.setDirection((int)DIRECTION.RIGHT);
                
                this.waitTime = 30;
                this.eventCount = 350;
                break;

            case 350:
                this.eventNezu.moveEventObject(new Vector2 (0.5f, 0.0f), 1, false, false, "isWalk");

                this.waitTime = 40;
                this.eventCount = 360;
                break;

            case 360:
                // Three dialogue cases in a row set no waitTime, so each follows the previous one
                // as soon as its message gates clear.
                this.displayMessageText = "鼠吉「老、老大……那、那边！」";
                this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
                this.updateMessageCount = 10;

                this.eventCount = 370;
                break;

            case 370:
                this.displayMessageText = "权左「鼠、鼠吉……。」";
                this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
                this.updateMessageCount = 10;

                this.eventCount = 380;
                break;

            case 380:
                this.displayMessageText = "权左「快跑—————！」";
                this.eventGonza.setDirection((int)DIRECTION.LEFT);
                this.eventGonza.moveEventObject(new Vector2 (5.5f, 0.0f), 6, true, true, "isWalk");
                this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
                this.updateMessageCount = 10;

                this.eventCount = 390;
                break;

            case 390:
                this.displayMessageText = "鼠吉「噫———！」";
                this.eventNezu.setDirection((int)DIRECTION.RIGHT);
                this.eventNezu.moveEventObject(new Vector2 (5.5f, 0.0f), 6, true, true, "isWalk");
                this.clickWaitTime = Module_ThisGame.calcDisplayTime(this.displayMessageText, 2);
                this.updateMessageCount = 10;

                this.eventCount = 400;
                // The 120-step pause lets both runs play out before case 400 fades the two
                // characters out.
                this.waitTime = 120;
                break;

            case 400:
                this.eventGonza.setFadeout();
                this.eventNezu.setFadeout();
                this.eventCount = 410;
                this.waitTime = 30;
                break;

            case 410:
                // Bunapi is re-created at the bush's x of -1.5 with y 0.7 + 0.22 = 0.92, just
                // above the bush's 0.7, and order 99, one below the bush's 100; the kind is the
                // literal 1.
                Module_ThisGame.createScenarioEventCharacter(new Vector3(-1.5f, 0.7f + 0.22f, 0),  new Vector3(2, 2, 2), this.storyBunapi, 1, (int)DIRECTION.LEFT);
                this.eventBunapi = Module_ThisGame.getGameObjectFromName(this.storyBunapi).GetComponent<EventScene_Character>();
                this.eventBunapi.setDirection((int)DIRECTION.LEFT);
				this.eventBunapi.setOrderInLayer(99);

				// The bush stops moving as Bunapi appears, and the 180-step pause lets Bunapi's
				// move play before the scene ends.
				this.eventBush.resetAnimation("isMove");
                this.eventBunapi.moveEventObject(new Vector2 (1.0f, 0.0f), 3, true, true, "isWalkWithNoScript");

                this.waitTime = 180;
                this.eventCount = 1000;
                break;

            case 1000:
                // Creates the fade, tears down the scene's characters and objects, then sets
                // eventCount to 1001, which has no case, so later calls pass the gates and reach
                // the switch without doing anything. selectMap is loaded additively, so this
                // scene's objects stay loaded unless they are destroyed, which is why
                // disposeThisScene runs first.
                Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");
                disposeThisScene();
                this.waitTime = 10;
                this.eventCount = 1001;
            	Application.LoadLevelAdditive("selectMap");
                break;                
		}
	}

    /// <summary>
    /// The implicit bool of a UnityEngine.Object is false for null or destroyed objects, so
    /// characters that were never created or are already gone are skipped instead of faded.
    /// </summary>
    public void disposeThisScene() {
        if(this.eventOsushi) this.eventOsushi.setFadeout();
        if(this.eventRumia) this.eventRumia.setFadeout();
        if(this.eventGonza) this.eventGonza.setFadeout();
        if(this.eventNezu) this.eventNezu.setFadeout();
        if(this.eventBunapi) this.eventBunapi.setFadeout();
        if(this.eventBush) this.eventBush.setFadeout();
        if(this.eventFlush) this.eventFlush.setFadeout();

        // The SceneEvent and Title_Main Camera objects are found by name and destroyed, so they do
        // not remain alongside the additively loaded map scene.
        GameObject eventScene = Module_ThisGame.getGameObjectFromName("SceneEvent");
        Destroy(eventScene);
        eventScene = Module_ThisGame.getGameObjectFromName("Title_Main Camera");
        Destroy(eventScene);
    }

    /// <summary>
    /// Repeats the teardown of case 1000 for callers outside the scripted sequence; eventCount 2000
    /// matches no case, so executeNextCommand performs no further steps.
    /// </summary>
    public void endScene() {
        Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");
        disposeThisScene();
        this.waitTime = 10;
        this.eventCount = 2000;
        Application.LoadLevelAdditive("selectMap");
    }
}
