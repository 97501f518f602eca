/*
 * Runs the opening slideshow: each accepted click cross-fades one pair of slides and queues that
 * slide's text. After the third slide it starts a background fade that loads the stage-select
 * scene. FixedUpdate drives everything through counters. setSlideChange arms sceneChangeTime,
 * updateMessageCount and clickWaitTime; updateSlideChange and updateMessage run those down, and
 * updateBG runs bgUpdateCount down. openingScene is both the click count and the index passed to
 * setSlideChange, so cases 0 to 3 run in that order. hasAllTresureItems is set once in Start and
 * picks between two texts for each of the three later slides.
 */
using UnityEngine;

public class Opening_Update : MonoBehaviour {
    public int openingScene;
    public int sceneChangeTime;
    public int updateMessageCount;
    public bool changeToStageSelect;
    private SpriteRenderer sprPrev;
    private SpriteRenderer sprAfter;
    private Color colPrev;
    private Color colAfter;
    private string messages = string.Empty;
    private Color bgColor;
    private SpriteRenderer bgSpr;
    private int bgUpdateCount;

    /// <summary>
    /// True only when treasure flags 0 through 4 are all set after loadData; setSlideChange reads
    /// it to pick the alternate text.
    /// </summary>
    private bool hasAllTresureItems;
    /// <summary>
    /// Fixed steps left before a click is accepted, taken from calcDisplayTime over the current
    /// messages.
    /// </summary>
    private int clickWaitTime;

    // Use this for initialization
    void Start()
    {
        openingScene = 0;
        sceneChangeTime = 0;
        changeToStageSelect = false;

        // The renderer and a copy of its color are cached; updateBG edits the copy and writes it
        // back each step, because Color is a struct.
        bgSpr = Module_ThisGame.getSpriteRendererFromName("bg_black2");
        bgColor = bgSpr.color;
        bgUpdateCount = 0;

        messages = "新月山的森林里、\n有一间小屋。\n在这里、见习魔法使\n露米娅\n正在努力修行着。";
        // The first text appears 50 fixed steps after start, when updateMessage has counted this
        // down to 0.
        updateMessageCount = 50;

        clickWaitTime = Module_ThisGame.calcDisplayTime(messages, 3);


        // 全ての宝箱を回収しているかどうか
        hasAllTresureItems = false;

        // ゲームデータを読込む
        Module_ThisGame.loadData();
        // The flags are checked after loadData so saved progress is counted; if any of the five is
        // false, the plain texts are used.
        if (ThisGameGlobal.isGetTresureItems[0] && ThisGameGlobal.isGetTresureItems[1] && ThisGameGlobal.isGetTresureItems[2] && ThisGameGlobal.isGetTresureItems[3] && ThisGameGlobal.isGetTresureItems[4])
        {
            hasAllTresureItems = true;
        }
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // updateBG runs first, so the step on which it sets changeToStageSelect is also the step
        // on which the scene load below starts.
        updateBG();
        updateSlideChange();
        updateMessage();

        if (changeToStageSelect)
        {
            move2StageSelect();
        }

        // Stops at 0 and stays there until the next setSlideChange, so input is open between
        // slides.
        if (clickWaitTime > 0){
            clickWaitTime--;
        }
        
        // Clicks are ignored while the text wait or a slide fade is running. Example: after the
        // first click sceneChangeTime is 50, so the next click is accepted no sooner than 50 steps
        // later, and only once clickWaitTime is also 0.
        if (clickWaitTime == 0 && sceneChangeTime == 0 && ThisGameGlobal.isMouseSelection)
        {
            setSlideChange(openingScene);
            Module_ThisGame.startPowerMessageMuteSE(" ", 120, "MessageWindowLabel");
            // The index advances after the call, so the first click runs case 0 and the fourth
            // runs case 3.
            openingScene++;
            sceneChangeTime = 50;
        }
    }

    /// <summary>
    /// 背景を明るくさせる
    /// </summary>
    public void updateBG()
    {
        // Zero means idle; case 3 of setSlideChange arms the count at 90.
        if (bgUpdateCount == 0)
        {
            return;
        }

        bgUpdateCount--;
        // Trace from 90: counts 89 down to 45 raise alpha by 0.015 each (45 steps, 0.675 in all),
        // and counts 44 down to 0 lower it by the same total, so the sprite ends at its starting
        // alpha.
        if (bgUpdateCount < 45)
        {
            bgColor.a -= 0.015f;
        }
        else
        {
            bgColor.a += 0.015f;
        }
        bgSpr.color = bgColor;

        // Halfway, with the overlay at its most opaque, the stage-select scene is loaded
        // additively beneath it.
        if (bgUpdateCount == 45)
        {
            changeToStageSelect = true;
        }

        // Sceneの1物体を削除
        if (bgUpdateCount == 0)
        {
            // Once the fade-out ends, the opening's root object is removed.
            Destroy(Module_ThisGame.getGameObjectFromName("Scene_Title"));
        }
    }

    /// <summary>
    /// 色が明るくなってきたら、ステージ選択画面にジャンプ
    /// </summary>
    public void move2StageSelect()
    {
        // Sceneを新規作成
        Application.LoadLevelAdditive("selectMap");
        // Cleared so FixedUpdate requests the scene load only once.
        changeToStageSelect = false;
    }

    /// <summary>
    /// 自動で画像を変更
    /// </summary>
    /// <param name="_num"></param>
    public void setSlideChange(int _num)
    {
        // 次の画面への移行中は何もしない
        if (bgUpdateCount > 0)
        {
            return;
        }

        string slideNamePrev = string.Empty;
        string slideNameAfter = string.Empty;
        // Each case names the outgoing and incoming slide, stores the next text and restarts both
        // text counters. Case 3 only starts the background fade and returns before any renderer
        // lookup.
        switch (_num){
            case 0:
                // 最初の移動
                slideNamePrev = "op_1"; slideNameAfter = "op_2";

                if (hasAllTresureItems)
                {
                    messages = "今天、露米娅\n也被命令去\n打扫房间了。\n「唉—唉……。\n打扫房间什么的最无聊了！\n有没有什么魔法\n能够自动打扫呢。\n啊咧？ 这张纸片是･･･？」";
                }
                else
                {
                    messages = "露米娅被妈妈\n命令去把房间\n打扫干净。\n「唉—唉……。\n打扫房间什么的最无聊了。\n赶快打扫完\n然后去玩吧。\n哎呀？ 这张纸片是･･･？」";
                }

                // Uses the same 50 steps as sceneChangeTime, so the text starts on the step the
                // cross-fade finishes.
                updateMessageCount = 50;
                clickWaitTime = Module_ThisGame.calcDisplayTime(messages, 3);
                break;
            case 1:
                // 2番目の移動
                slideNamePrev = "op_2"; slideNameAfter = "op_3";

                if (hasAllTresureItems)
                {
                    messages = "「啊、又是地图！\n好嘞……！」";
                }
                else
                {
                    messages = "「这个……。\n搞不好是藏宝图哦？\n新月森林里居然\n埋藏着宝藏」";
                }

                updateMessageCount = 50;
                clickWaitTime = Module_ThisGame.calcDisplayTime(messages, 4);
                break;
            case 2:
                // 最後の移動
                slideNamePrev = "op_3"; slideNameAfter = "op_4";

                if (hasAllTresureItems)
                {
                    messages = "「打扫的事就翘掉吧\n 又要出发去寻找宝藏啰！」\n露米娅\n为了寻找宝藏\n而再次出发了。\n看来、想要成为一名出色的魔法使\n还是一件遥远的事情。";
                }
                else
                {
                    messages = "「打扫的事之后再说吧！\n\u3000去寻找宝藏啰！」\n露米娅拿着地图\n出发去寻找宝藏了。\n她到底\n能找到宝藏吗。";
                }

                updateMessageCount = 50;
                clickWaitTime = Module_ThisGame.calcDisplayTime(messages, 3);
                break;
            case 3:
                // 一定時間が経過したら強制的にステージ選択画面に移る
                bgUpdateCount = 90;
                return;
        }
        // Renderers and colors are cached here and then changed only by updateSlideChange, which
        // writes the cached colors back each step.
        sprPrev = Module_ThisGame.getSpriteRendererFromName(slideNamePrev);
        sprAfter = Module_ThisGame.getSpriteRendererFromName(slideNameAfter);
        colPrev = sprPrev.color;
        colAfter = sprAfter.color;
    }

    /// <summary>
    /// 画面の色を見せて画面移行の演出をする
    /// </summary>
    public void updateSlideChange()
    {
        if (sceneChangeTime == 0)
        {
            return;
        }
        sceneChangeTime--;
        // Over 50 steps the outgoing slide loses 0.75 alpha and the incoming one gains 1.0.
        colPrev.a -= 0.015f;
        colAfter.a += 0.02f;
        sprPrev.color = colPrev;
        sprAfter.color = colAfter;
    }

    /// <summary>
    /// メッセージを更新する
    /// </summary>
    public void updateMessage()
    {
        if (updateMessageCount == 0)
        {
            return;
        }

        updateMessageCount--;
        // The text is handed over once, on the step the delay reaches 0; after that the method is
        // idle until setSlideChange re-arms it.
        if (updateMessageCount == 0)
        {
            Module_ThisGame.startPowerMessageForOpening(messages, fontSize: 40);
        }
    }
}
