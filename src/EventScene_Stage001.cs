/*
 * Plays the first stage's opening event as a state machine stepped once per physics tick.
 * FixedUpdate updates the message display and click handling, then executeNextCommand runs one
 * eventCount case once no message, click wait or countdown is pending. Each case spawns, moves or
 * animates the two characters or shows a line, then sets the next eventCount and often a waitTime.
 * Case 140 and endScene both fade out, save and load selectMap additively, then park eventCount at
 * 150, which has no case.
 */
using UnityEngine;

public class EventScene_Stage001 : EventScene {
	EventScene_Character eventRumia;
	EventScene_Character eventOsushi;
	private string storyRumia = "RumiaEvent";
	private string storyOsushi = "OsushiEvent";

	// Use this for initialization
	void Start () {
		updateMessageCount = 0;
		displayMessageText = string.Empty;
		clickWaitTime = 0;

		eventCount = 0;
		// 100 ticks pass before case 0 runs.
		waitTime = 100;
		ThisGameGlobal.rumiaScene = 0;
		
		Module_ThisGame.createScenarioBGObject (
			new Vector3(-2.45f,0.3f,0f),
			"tree1",
			"Sprites/Ending/scene_obj1",
			10,
			100);
		Module_ThisGame.createScenarioBGObject (
			new Vector3(1.55f,0.2f,0f),
			"tree2",
			"Sprites/Ending/scene_obj2",
			20,
			100);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		updateMessage();
		checkClicked();
		executeNextCommand ();
	}
	
	public void executeNextCommand()
	{
		// A pending click wait, message count or message wait holds the script. waitTime counts
		// down only after these clear.
		if (clickWaitTime > 0) {
			return;
		}
		if (updateMessageCount > 0) {
			return;
		}
		if(isMessageWaiting)
		{
			return;
		}

		if (waitTime > 0) {
			waitTime = waitTime -1;
			return;
		}

		Debug.Log ("event :"+eventCount);
		switch (eventCount) 
		{ 
			case 0 :
				// BGMを鳴らす
				Module_ThisGame.audioBGM_Play ("masyumaro",0.3f);
				eventCount = 10;
				break;
			case 10 :
				// ルーミア出現
				Module_ThisGame.createScenarioEventCharacter(
					new Vector3 (-1.5f, 0.2f, 0f)
					,new Vector3 (2f, 2f, 2f)
					,storyRumia
					,(int)CHARACTER_LIST.RUMIA
					,(int)DIRECTION.RIGHT
					);
				// Characters are found by the names given at creation, so these names must be
				// unique in the scene.
				eventRumia = Module_ThisGame.getGameObjectFromName (storyRumia).GetComponent<EventScene_Character>();
				eventRumia.setOrderInLayer (101);
				// 犬出現
				Module_ThisGame.createScenarioEventCharacter(
					new Vector3 (-2.48f, 0.1f, -1f)
					,new Vector3 (2f, 2f, 2f)
					,storyOsushi
					,(int)CHARACTER_LIST.OSUSHI
					,(int)DIRECTION.LEFT
					);
				eventOsushi = Module_ThisGame.getGameObjectFromName (storyOsushi).GetComponent<EventScene_Character>();
				eventOsushi.setDirection((int)DIRECTION.LEFT);
				eventOsushi.setOrderInLayer (102);
				eventCount = 20;
				waitTime = 60;
				break;
			case 20 :
				// Both moves run together. The next case waits only for waitTime, not for the
				// characters to arrive.
				eventRumia.moveEventObject(new Vector2(1f,0f),3,true,true, "isWalkSlow");
				eventOsushi.moveEventObject(new Vector2(1.25f,0f),2,true,true, "isWalk");
				eventCount = 30;
				waitTime = 60;
				break;
			case 30 :
				eventRumia.setDirection((int)DIRECTION.LEFT);
				displayMessageText = "那么、今天到哪里去散步呢？";
				// The click wait is computed from the text by calcDisplayTime. updateMessageCount
				// of 10 holds executeNextCommand while it stays above 0.
				clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText,2);
				updateMessageCount = 10;
				eventCount = 40;
				break;
			case 40 :
				waitTime = 20;
				eventCount = 50;
				break;
			case 50 :
				eventOsushi.setAnimation("isBark");
				displayMessageText = "汪！";
				clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText,2);
				updateMessageCount = 10;
				eventCount = 60;
				waitTime = 30;
				break;
			case 60 :
				eventRumia.setAnimation("isSit");
				waitTime = 30;
				eventCount = 70;
				break;
			case 70 :
				displayMessageText = "嗯、怎么了？";
				clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText,2);
				updateMessageCount = 10;
				eventCount = 80;
				break;
			case 80 :
				eventOsushi.resetAnimation ("isBark");
				eventOsushi.setDirection((int)DIRECTION.LEFT);
				eventOsushi.moveEventObject(new Vector2(2.75f,0f),4,true, true, "isRun");
				eventRumia.resetAnimation ("isSit");
				// Case 81 is an extra step between 80 and 90 that only turns eventRumia and adds a
				// 90-tick pause.
				eventCount = 81;
				waitTime = 30;
				break;
			case 81 :
				waitTime = 90;
				eventRumia.setDirection((int)DIRECTION.RIGHT);
				eventCount = 90;
				break;
			case 90 :
				eventOsushi.setAnimation("isBark");
				eventOsushi.setDirection((int)DIRECTION.RIGHT);
				displayMessageText = "汪汪！";
				clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText,2);
				updateMessageCount = 10;
				eventCount = 100;
				break;
			case 100 :
				eventOsushi.resetAnimation ("isBark");
				eventOsushi.setDirection((int)DIRECTION.LEFT);
				eventOsushi.moveEventObject(new Vector2(4.75f,0f),6,true, true, "isRun");
				waitTime = 40;
				eventCount = 110;
				break;
			case 110 :
				displayMessageText = "是叫我跟着你走吗？";
				clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText,2);
				updateMessageCount = 10;
				eventCount = 120;
				break;
			case 120 :
				// Uses the default animation bool "isWalk".
				eventRumia.moveEventObject(new Vector2(6f,0f),5, true);
				waitTime = 30;
				eventCount = 130;
				break;
			case 130 :
				displayMessageText = "呐、等一下嘛—。　不要那么急嘛—";
				clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText,2);
				updateMessageCount = 10;
				waitTime = 120;
				eventCount = 140;
				break;
			case 140 :
				Module_ThisGame.createFadeInOutBG ("Prefabs/BlackWall");
				// The steps from here on repeat endScene exactly.
				disposeThisScene ();
				// 再生時間を決める
				waitTime = 10;
				// No case handles 150, so no later tick runs a step.
				eventCount = 150;
				// ScenarioStage_000の終了処理を行う
				ThisGameGlobal.isAddStage_0StageOpeningEnd = true;
				Module_ThisGame.saveData (0);
				Application.LoadLevelAdditive ("selectMap");
				break;
		}
	}
	
	public void disposeThisScene()
	{
		// Unity's bool test is false for unset or destroyed objects, so this also works when a
		// skip comes before case 10 has spawned the characters.
		if (eventOsushi) {
			eventOsushi.setFadeout();
		}
		if (eventRumia) {
			eventRumia.setFadeout();
		}
		// Scene objects are removed by name, and any that are not found are skipped.
		GameObject gObj = Module_ThisGame.getGameObjectFromName ("SceneEvent");
		if (gObj) {
			Destroy (gObj);
		}
		gObj = Module_ThisGame.getGameObjectFromName ("Title_Main Camera");
		if (gObj) {
			Destroy (gObj);
		}
	}

	/// <summary>
	/// エンドボタンからの終了処理
	/// </summary>
	public void endScene()
	{
		// Same sequence as case 140, but it can run at any point when EventScene_Control.setSkip
		// calls it.
		Module_ThisGame.createFadeInOutBG ("Prefabs/BlackWall");
		disposeThisScene ();
		// 再生時間を決める
		waitTime = 10;
		eventCount = 150;
		// ScenarioStage_000の終了処理を行う
		ThisGameGlobal.isAddStage_0StageOpeningEnd = true;
		Module_ThisGame.saveData (0);
		Application.LoadLevelAdditive ("selectMap");

	}
}
