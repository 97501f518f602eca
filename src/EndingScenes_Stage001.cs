/*
 * Plays the first stage's ending as a step-driven script: a treasure box opens, lines of dialogue
 * appear, the screen fades to black and play returns to stage selection. On each fixed step it
 * hides part of the staff roll once. It then runs the inherited message, click and fade helpers
 * around executeNextCommand, which advances eventCount through its cases whenever no message,
 * click or delay is pending.
 */
using UnityEngine;

public class EndingScenes_Stage001 : EndingScene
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
        // A delay of 100 fixed steps before case 0 runs.
        waitTime = 100;

        ThisGameGlobal.rumiaScene = 0;

    }


    void FixedUpdate()
    {
        // rollVisible becomes true only once the roll component is found, so hiding is retried on
        // each step until then.
        if (rollVisible == false)
        {
            GameObject EndingRollOBJ = Module_ThisGame.getGameObjectFromName("SceneEnding_Roll");
            EndingRollUpdate _endingRollUpdate = EndingRollOBJ.GetComponent<EndingRollUpdate>();

            if (_endingRollUpdate)
            {
                _endingRollUpdate.invisibleRolls();
                rollVisible = true;
            }

        }

        // updateMessage runs before executeNextCommand, so on the step a message appears,
        // isMessageWaiting is already set and the script stays blocked.
        updateMessage();
        checkClicked();
        executeNextCommand();
        updateBGBlack();

    }

    /// <summary>
    /// Hides the empty base method; FixedUpdate calls this version through the subclass type.
    /// </summary>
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
            waitTime = waitTime - 1;
            return;
        }

        Debug.Log("ending :" + eventCount);
        // eventCount rises by 10 per case and selects the next command. For example, case 0 queues
        // a line for 10 steps and waits for a click, then case 10 adds a 10-step pause before the
        // box opens in case 20.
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

                // Keeps the box effect visible for 50 steps before case 30 hides it.
                waitTime = 50;
                eventCount = 30;
                break;
            case 30:
                //エフェクトを削除する。
            	
                EventObj1 = Module_ThisGame.getGameObjectFromName("Box_Effect");
                EventObj1.SetActive(false);

                EventObj1 = Module_ThisGame.getGameObjectFromName("end1_1");
                EventObj1.SetActive(true);
                waitTime = 30;
                eventCount = 40;
                break;
			
            case 40:
                //中身を回収する。

                displayMessageText = "这个是……魔法书？\n啊、还有一封信。";
                updateMessageCount = 10;
                clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText, 2);	//文字数分待機

                ThisGameGlobal.rumia_ani.SetBool("isRead", true);
                eventCount = 50;
                break;
            case 50:
                displayMessageText = "「露米娅。\n别老是那么贪玩、要成为一名出色的魔法使、你需要更加努力的学习。」";
                clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText, 2);	//文字数分待機
                updateMessageCount = 10;

                eventCount = 60;
                break;

			
            case 60:
                //中身を回収する。
                EventObj1 = Module_ThisGame.getGameObjectFromName("end1_2");
                EventObj1.SetActive(true);

                displayMessageText = "这是……妈妈的信。\n哎呀……翘掉打扫的事已经被妈妈知道了。";
                clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText, 2);	//文字数分待機
                updateMessageCount = 10;

                eventCount = 70;
                break;

            case 70:
                EventObj1 = Module_ThisGame.getGameObjectFromName("end1_2");
                EventObj1.SetActive(true);

                displayMessageText = "妈妈一定很生气……。\n要赶快回去才行！";
                clickWaitTime = Module_ThisGame.calcDisplayTime(displayMessageText, 2);	//文字数分待機
                updateMessageCount = 10;
                
                eventCount = 80;


                break;
				
            case 80:
                // A line of spaces still counts as a message, so the player must click once more
                // before the fade starts.
                displayMessageText = "　　　　　　　　　　　　";
                updateMessageCount = 10;
            
                eventCount = 90;

                break;
			
            case 90:
                waitTime = 20;
                // The fade keeps running in updateBGBlack while the 20-step delay before case 100
                // counts down.
                setFadeOut();
        
                eventCount = 100;
            
                break;
			
            case 100:
                returnToStageSelect();
                break;

        }
    }

}
