/*
 * Drives one world-map button chosen by mapType: it decides whether the button shows, plays a
 * one-time reveal, answers hover and click, and runs the camera zoom before leaving the map. Start
 * loads data and collects the child sprite renderers into sprParameters. It then either hides the
 * object, arms an 80-step reveal for a world shown for the first time, or draws the description
 * frame at once. FixedUpdate holds back all input while the reveal runs, then uses
 * ThisGameGlobal.collid2d and isMouseSelection for the hover sound and clicks. A click on mapType
 * 10 arms cameraUpdateCount, which cameraUpdate runs down before loading the next scene
 * additively.
 */
using UnityEngine;

public class SelectMap_update : MonoBehaviour {
    private GameObject gObj;
    private SpriteRenderer spr;
    private Transform tf;
    /// <summary>
    /// 0 when not hovered, 1 after the hover sound has played, 2 after a click has opened the stage
    /// selection. FixedUpdate resets it to 0 when the pointer hits nothing or another object, so
    /// the sound plays once per hover.
    /// </summary>
    private int isSelect;

    public int mapType;

    // 表示時フェードインアニメーション用
    private int fadeInAnimationCount;
    public bool fadeInAnimationAction;
    /// <summary>
    /// Index order comes from GetComponentsInChildren, which includes this object's own renderer.
    /// Index 1 shows the description frame, index 2 is the sprite flashed during the reveal, and
    /// indexes 3, 5 and 6 show the best-time digits.
    /// </summary>
    public SpriteRenderer[] sprParameters = new SpriteRenderer[7];

    // カメラ移動用
    public int cameraUpdateCount;
    /// <summary>
    /// Counts fixed steps so that cameraUpdateCount drops only on every third step.
    /// </summary>
    private int cameraFrameHalf;
    private Camera objCamera;
    private Transform tf_camera;

	// Use this for initialization
	void Start () {
        // ダメージを受けたらダメージを受ける前の画像に戻す
        ThisGameGlobal.rumiaScene = 0;

        gObj = this.gameObject;
        spr = GetComponent<SpriteRenderer>();
        tf = GetComponent<Transform>();
        isSelect = 0;

        // ゲームデータを読込む
        Module_ThisGame.loadData();

        int i = 0;
        // With fewer than seven renderers the trailing entries stay null, and setVisibleSprites
        // skips them.
        foreach (SpriteRenderer _spr in GetComponentsInChildren<SpriteRenderer>()){
            sprParameters[i] = _spr; i++;
        }

        // ワールドが非表示のものは無効
        if (!Module_ThisGame.isWorldVisible(mapType))
        {
            gObj.SetActive(false);
        }
        else
        {
            //出現時フェードインするかどうか
            fadeInAnimationAction = !Module_ThisGame.checkWorldNewDisplay(mapType);
            if (fadeInAnimationAction)
            {
                // ニュー表示を解除
                Module_ThisGame.setWorldNewDisplay(mapType);

                // ニュー表示のマークを一瞬光らせるフェードイン演出
                fadeInAnimationCount = 80;

                // フェードイン演出以外は非表示にする
                setVisibleSprites(false);
            }
            else
            {
                // クリア情報を確認
                displayMapDescription(mapType, sprParameters[1]);

                // 非表示のものは非表示にしておく
                setVisibleSprites(true);
                sprParameters[2].enabled = false;
            }
        }
    }

    //フレームレート関係はFixedUpdate
    void FixedUpdate()
    {
        // While the reveal runs, the method returns before hover, click and camera handling,
        // including on the step the count reaches 0, so input resumes one step later.
        if (fadeInAnimationCount > 0)
        {
            fadeInAnimationCount--;
            // フェードインアニメーションを表示
            updateFadeIn();
            return;
        }

        // The hover sound plays only while no click is signalled, and isSelect keeps it from
        // repeating each step.
        if (!ThisGameGlobal.isMouseSelection)
        {
            if (ThisGameGlobal.collid2d && ThisGameGlobal.collid2d.gameObject == gObj)
            {
                // 音声
                if (isSelect == 0)
                {
                    Module_ThisGame.audioSE_Play("b_070", "SE");
                    isSelect = 1;
                }
            }
        }

        // A click only needs the hit object to be this one; a hover beforehand is not required.
        if (ThisGameGlobal.collid2d && ThisGameGlobal.collid2d.gameObject == gObj && ThisGameGlobal.isMouseSelection == true)
        {
            //広告削除
            Module_ThisGame.deleteAds();

            // 操作性向上のため、マウス選択限定とする
            if (mapType == 10)
            {
                // シナリオステージにいく
                CameraUpdate.setUpdateZoom(40, 0.2f, 0, 1.17f);
                // 40 camera counts last 120 fixed steps, because cameraUpdate takes a count off
                // only on every third step.
                cameraUpdateCount = 40;

                Module_ThisGame.audioSE_Play("b_062", "SE");//キラキラ

                ThisGameGlobal.callScenarioStageNum = 0;
                ThisGameGlobal.rumiaStageNum = 1000;
                Debug.Log("シナリオシーンへ");
            }
            else
            {
                //救出シーンからではない場合のみステージにいく
                if (ThisGameGlobal.rumiaScene != (int)ThisGameGlobal.SCENE.START)
                {
                    // Set before Instantiate, so they are already in place while Instantiate runs
                    // the prefab's Awake methods.
                    ThisGameGlobal.stageSelect_stagePattern = 1;
                    ThisGameGlobal.stageSelect_stagenum = mapType;
                    GameObject selectionPrefab = (GameObject)Resources.Load("Prefabs/StageSelection");//元黒
                    Object selection = Instantiate(selectionPrefab, new Vector3(0, 0, 9), Quaternion.identity);
                    selection.name = "StageSelection_pre";
                    isSelect = 2;

                    Module_ThisGame.audioSE_Play("messageStepSE", "SE");//ティッキー
                }
            }
        }

        if (ThisGameGlobal.collid2d)
        {
            if (ThisGameGlobal.collid2d.gameObject != gObj)
                isSelect = 0;
        }
        else
        {
            isSelect = 0;
        }

        // カメラの移動を処理する
        cameraUpdate();
    }

    /// <summary>
    /// カメラの移動処理
    /// </summary>
    private void cameraUpdate()
    {
        // カメラの移動カウンタが0以上なら、タイマーで回す
        if (cameraUpdateCount <= 0)
        {
            return;
        }

        // Trace: calls 1 and 2 return, and call 3 resets the counter and takes one count off.
        cameraFrameHalf++;

        // カメラの移動速度を高速化するため、フレームレートを無視して高速に処理する箇所を設ける
        if (cameraFrameHalf <= 2)
        {
            return;
        }
        cameraFrameHalf = 0;

        cameraUpdateCount--;

        //30フレーム以内に、黒い画面に切り替える
        if (cameraUpdateCount == 30)
        {
            Module_ThisGame.createFadeInOutBGForStageSelect();
        }

        // カメラの移動が完了したら、次の画面に移動する
        if (cameraUpdateCount == 0)
        {
            // In this class only the mapType 10 click arms cameraUpdateCount; any other mapType
            // reaching this point goes through callNextScene.
            if (mapType == 10)
            {
                // シナリオ画面に移動
                callScenario();
            }
            else
            {
                // ステージ選択画面に移動
                callNextScene();
            }
        }
    }

    /// <summary>
    /// カメラ演出後、ステージ選択画面に移動
    /// </summary>
    public void callNextScene()
    {
        // LoadLevelAdditive keeps the current objects, so the map object is destroyed explicitly
        // after the load is requested.
        Application.LoadLevelAdditive("u");
        Destroy(Module_ThisGame.getGameObjectFromName("Scene_SelectMap"));
    }

    /// <summary>
    /// カメラ演出後、シナリオ画面に移動
    /// </summary>
    public void callScenario()
    {
        Module_ThisGame.audioBGM_Play("none", 0.3f);
        Application.LoadLevelAdditive("story_Stage001");
        Destroy(Module_ThisGame.getGameObjectFromName("Scene_SelectMap"));
    }

    /// <summary>
    /// マップの説明用の名言を表示する
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_spr"></param>
    public void displayMapDescription(int _type, SpriteRenderer _spr)
    {
        int frameNum = 0;
        // Example: type 3 cleared without its treasure gives map_btn1_8, and type 7 cleared gives
        // map_btn4_9. Types outside 0 to 10 leave the sprite unchanged.
        switch (_type)
        {
            // For worlds 0 to 4 the frame is the type itself before a clear, the type plus 5 once
            // cleared without the treasure, and the type plus 10 once the treasure is taken. The
            // treasure flag is read only after a clear.
            case 0: case 1: case 2: case 3: case 4:
                //表示の設定
                if (!Module_ThisGame.isWorldCleared(_type))
                {
                    // クリア前なら、名言
                    frameNum = _type;
                }
                else if (!ThisGameGlobal.isGetTresureItems[_type])
                {
                    // クリア後に宝箱未獲得なら宝箱を表示する
                    switch (_type)
                    {
                        case 0: frameNum = 5; break;
                        case 1: frameNum = 6; break;
                        case 2: frameNum = 7; break;
                        case 3: frameNum = 8; break;
                        case 4: frameNum = 9; break;
                    }
                }
                else
                {
                    // 宝箱獲得後はそのステージの地図を表示する
                    switch (_type)
                    {
                        case 0: frameNum = 10; break;
                        case 1: frameNum = 11; break;
                        case 2: frameNum = 12; break;
                        case 3: frameNum = 13; break;
                        case 4: frameNum = 14; break;
                    }
                }
                _spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/StageSelect/map_btn1", "map_btn1_" + frameNum);
                break;
            // For types 5 to 9 the frame is the type minus 4, and type 10 maps to 0; a clear adds
            // 6.
            case 5: case 6: case 7: case 8: case 9: case 10:
                //表示の設定
                frameNum = 0;
                if (!Module_ThisGame.isWorldCleared(_type))
                {
                    // クリア前は文字にしない
                    switch (_type)
                    {
                        case 10: frameNum = 0; break;
                        case 5: frameNum = 1; break;
                        case 6: frameNum = 2; break;
                        case 7: frameNum = 3; break;
                        case 8: frameNum = 4; break;
                        case 9: frameNum = 5; break;
                    }
                }
                else
                {
                    // クリア後は文字にする
                    switch (_type)
                    {
                        case 10: frameNum = 6; break;
                        case 5: frameNum = 7; break;
                        case 6: frameNum = 8; break;
                        case 7: frameNum = 9; break;
                        case 8: frameNum = 10; break;
                        case 9: frameNum = 11; break;
                    }
                }
                _spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/StageSelect/map_btn4", "map_btn4_" + frameNum);
                break;
        }
    }

    /// <summary>
    /// ベストタイム表示
    /// </summary>
    /// <param name="_stageNum"></param>
    public void displayBestTime(int _stageNum, string _numberObjectName = "Explain_Map2_num")
    {
        int bestTime = 0;
        int digit = 0;
        // Only stages 0 to 4 have a best time; any other number leaves bestTime at 0 and hides the
        // display.
        switch (_stageNum)
        {
            case 0:
                bestTime = ThisGameGlobal.isBestTime_001;
                break;
            case 1:
                bestTime = ThisGameGlobal.isBestTime_002;
                break;
            case 2:
                bestTime = ThisGameGlobal.isBestTime_003;
                break;
            case 3:
                bestTime = ThisGameGlobal.isBestTime_004;
                break;
            case 4:
                bestTime = ThisGameGlobal.isBestTime_005;
                break;
        }

        // クリアしていなければ、何も表示しない
        if (bestTime == 0)
        {
            // Hidden by full transparency rather than by disabling, so the enabled state set by
            // setVisibleSprites is left as it was.
            sprParameters[2].color = new Color(0, 0, 0, 0);
            sprParameters[3].color = new Color(0, 0, 0, 0);
            sprParameters[4].color = new Color(0, 0, 0, 0);
            sprParameters[5].color = new Color(0, 0, 0, 0);
            sprParameters[6].color = new Color(0, 0, 0, 0);
            return;
        }

        // 分
        spr = sprParameters[3];
        // bestTime is in seconds, e.g. 125 gives minute 2, tens digit 0, and ones digit 5.
        digit = bestTime / 60;
        // The spr field is reused as scratch, so after this method it points at sprParameters[6]
        // instead of this object's renderer. sprParameters[4] is not changed on this path.
        spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/StageSelect/" + _numberObjectName,
            _numberObjectName + "_" + digit);

        // 秒の10の位
        spr = sprParameters[5];
        digit = bestTime % 60 / 10;
        spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/StageSelect/" + _numberObjectName,
            _numberObjectName + "_" + digit);

        // 秒の一の位
        spr = sprParameters[6];
        // This uses bestTime % 10, which matches the ones digit of the seconds because 60 is a
        // multiple of 10.
        digit = bestTime % 10;
        spr.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/StageSelect/" + _numberObjectName,
            _numberObjectName + "_" + digit);
    }

    /// <summary>
    /// 画面見た目用画像の表示を切り替える
    /// </summary>
    /// <param name="_visible"></param>
    public void setVisibleSprites(bool _visible = true, bool _visibleAnim = false)
    {
        // Index 2 is forced off unless _visibleAnim is true, so setVisibleSprites(true) alone
        // never shows it. Null entries are skipped.
        for (int i = 0; i < sprParameters.Length; i++)
        {
            if (sprParameters[i] != null)
            {
                if (!_visibleAnim && i == 2)
                {
                    sprParameters[i].enabled = false;
                }
                else
                {
                    sprParameters[i].enabled = _visible;
                }
            }
        }
    }

    /// <summary>
    /// フェードインアニメーションを更新する
    /// </summary>
    public void updateFadeIn()
    {
        // Called after the decrement, so counts 79 down to 0 arrive here. The flash sprite appears
        // 21 steps in, the description and all sprites show at step 70, and the flash goes off at
        // step 78.
        switch (fadeInAnimationCount)
        {
            case 59:
                sprParameters[2].enabled = true;
                break;
            //光る演出の後に各情報を表示
            case 50:
                break;
            case 10:
                displayMapDescription(mapType, sprParameters[1]);
                // Passing true for _visibleAnim turns index 2 on as well, so it stays lit until
                // case 2.
                setVisibleSprites(true, true);
                break;
            case 2:
                sprParameters[2].enabled = false;
                break;
        }
    }
}
