/*
 * Plays the second stage's ending with the same step-driven flow as the first: the box opens and
 * dialogue appears. Meanwhile the animator in ThisGameGlobal.rumia_ani switches through reading,
 * being hit and picking up, then the screen fades and play returns to stage selection. FixedUpdate
 * hides part of the staff roll once and calls the inherited helpers in order around
 * executeNextCommand. That method's eventCount cases advance only when no message, click or delay
 * is pending.
 */
using UnityEngine;

public class EndingScenes_Stage002 : EndingScene
{
    private GameObject EventObj1;
    private Transform EventTrf1;
    private Vector2 EventPos1;
    private Animator EventAni1;

    void Start()
    {

        updateMessageCount = 0;
        displayMessageText = string.Empty;
        clickWaitTime = 0;
        eventCount = 0;
        ThisGameGlobal.rumiaScene = 0;
        // An initial delay of 100 fixed steps before case 0.
        waitTime = 100;
    }


    void FixedUpdate()
    {
        if (rollVisible == false)
        {
            GameObject EndingRollOBJ = Module_ThisGame.getGameObjectFromName("SceneEnding_Roll");
            EndingRollUpdate _endingRollUpdate = EndingRollOBJ.GetComponent<EndingRollUpdate>();

            if (_endingRollUpdate)
            {
                _endingRollUpdate.invisibleRolls();
                // Set only after the roll component is found, so hiding retries on each step until
                // it succeeds.
                rollVisible = true;
            }

        }

        updateMessage();
        checkClicked();
        // Order matters: updateMessage must run first, so that a message opening this step blocks
        // executeNextCommand right away.
        executeNextCommand();
        updateBGBlack();

    }

    public new void executeNextCommand()
    {

        //メッセージの停止の時は、巻き戻す。
        if (updateMessageCount > 0)
        {
            return;
        }

        //メッセージ終了待ちの待機中
        if (isMessageWaiting)
        {
            return;
        }

        //クリックしたのを、同じフレーム内で処理しないため。クリック後0.2秒くらいの待機を追加。
        if (waitTime > 0)
        {
            // waitTime counts down only after any message is dismissed, since the checks above
            // return first. Case 70's 100-step wait therefore starts after the click.
            waitTime = waitTime - 1;
            return;
        }

        Debug.Log("ending :" + eventCount);
        switch (eventCount)
        {
            case 0:	//ルーミアが歩いている途中に、箱を見つける。
                displayMessageText = "宝箱里面装的会是什么呢？";
                updateMessageCount = 10;
                clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText, 2);	//文字数分待機
                eventCount = 10;
                break;
            case 10:
                waitTime = 10;
                eventCount = 20;
                break;
            case 20:
                //箱を開ける。
                Module_ThisGame.audioSE_Play("open", "SE");
                EventObj1 = Module_ThisGame.getGameObjectFromName("Box");
                EventAni1 = EventObj1.GetComponent<Animator>();
                EventAni1.SetBool("isOpen", true);
                EventObj1 = Module_ThisGame.getGameObjectFromName("Box_Effect");
                EventObj1.SetActive(true);

                // The box effect stays for 80 steps here, compared with 50 in the first stage's
                // ending.
                waitTime = 80;
                eventCount = 30;
                break;
            case 30:
                //エフェクトを削除する。
            	
                EventObj1 = Module_ThisGame.getGameObjectFromName("Box_Effect");
                EventObj1.SetActive(false);

                EventObj1 = Module_ThisGame.getGameObjectFromName("end2_1");
                EventObj1.SetActive(true);
                waitTime = 60;
                eventCount = 40;
                break;
			
            case 40:
                //中身を回収する。

                displayMessageText = "这是……信？";
                clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText, 2);	//文字数分待機
                updateMessageCount = 10;

                ThisGameGlobal.rumia_ani.SetBool("isRead", true);
                eventCount = 50;
                break;
            case 50:
                displayMessageText = "「露米娅。\n多捡点回来、我给做栗子饭」……这么写着。";
                clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText, 2);	//文字数分待機
                updateMessageCount = 10;

                eventCount = 60;
                break;

			
            case 60:
                //中身を回収できない。

                EventObj1 = Module_ThisGame.getGameObjectFromName("end2_2");
                EventObj1.SetActive(true);

                // Case 60 sets no message or delay, so case 70 runs on the very next step while
                // the hit animation plays.
                ThisGameGlobal.rumia_ani.SetBool("isRead", false);
                ThisGameGlobal.rumia_ani.SetBool("isKuriHit", true);
                eventCount = 70;
                break;

            case 70:
			
                displayMessageText = "…好痛！　好痛啊……！！";
                clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText, 2);	//文字数分待機
                updateMessageCount = 10;
                waitTime = 100;
                eventCount = 80;
                break;
				
            case 80:
                // Case 80 also sets no wait, so the line in case 90 is queued one step later.
                ThisGameGlobal.rumia_ani.SetBool("isKuriHit", false);
                ThisGameGlobal.rumia_ani.SetBool("isPick", true);
                eventCount = 90;
                break;

            case 90:
                displayMessageText = "这个是……栗子！";
                clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText, 2);	//文字数分待機
                updateMessageCount = 10;

                eventCount = 100;
                break;
            case 100:
                displayMessageText = "……总觉得变成跑腿的了—。\n不过、好期待栗子饭啊！";
                clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText, 2);	//文字数分待機
                updateMessageCount = 10;
                eventCount = 110;
                break;



            case 110:
                // A line of spaces still sets isMessageWaiting, so one more click is needed before
                // the fade.
                displayMessageText = "　　　　　　　　　　　 ";
                updateMessageCount = 10;

                // Case numbers need only match the value assigned here; the jump from 110 to 1000
                // changes nothing in the flow.
                eventCount = 1000;

                break;

            case 1000:
                waitTime = 20;
                // The fade proceeds in updateBGBlack while the 20-step delay before case 1010
                // runs.
                setFadeOut();

                eventCount = 1010;

                break;

            case 1010:
                returnToStageSelect();
                break;

        }
    }

}
