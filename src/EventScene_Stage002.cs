using UnityEngine;

/// <summary>
/// Story scene 2. Its story is not in the game yet: once the opening wait has run out the scene
/// ends as its siblings end.
/// </summary>
public class EventScene_Stage002 : EventScene {

	void Start () {
		updateMessageCount = 0;
		displayMessageText = string.Empty;
		clickWaitTime = 0;
		eventCount = 0;
		waitTime = 100;

		ThisGameGlobal.rumiaScene = 0;
	}

	void FixedUpdate () {
		updateMessage ();
		checkClicked ();
		executeNextCommand ();
	}

	// シナリオの進行処理
	public void executeNextCommand () {
		if (updateMessageCount > 0) { return; }
		if (isMessageWaiting) { return; }

		if (waitTime > 0) {
			waitTime--;
			return;
		}

		switch (eventCount) {
		case 0:
			endScene ();
			break;
		}
	}

	// シナリオで生成したゲームオブジェクトを破棄する処理
	public void disposeThisScene() {
		Destroy (Module_ThisGame.getGameObjectFromName ("SceneEvent"));
		Destroy (Module_ThisGame.getGameObjectFromName ("Title_Main Camera"));
	}

	// シナリオ進行終了処理
	public void endScene () {
		Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");

		waitTime = 10;
		// No case matches 2000, so the scene does nothing more.
		eventCount = 2000;

		disposeThisScene ();

		Application.LoadLevelAdditive ("selectMap");
	}
}
