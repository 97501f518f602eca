/*
 * Runs the opening of a stage and its recurring tips. Start picks the background sprite from
 * ThisGameGlobal.rumiaStageNum, sets the scene to START, places the player, loads items and shows
 * the stage name, then arms two countdowns. Each FixedUpdate fades in every renderer whose name
 * starts with "Stage_" over 100 ticks, and fades in the player sprite and shows a start message
 * over 200 ticks. Once rumiaScene becomes STAGE, it also shows a random tip for the current stage
 * every 201 ticks. The static isMessageStop flag mutes the tips without stopping their countdown.
 */
using UnityEngine;

public class StageMain : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every StageMain and keeps its value across scene loads; Start
    /// clears it, and while it is true updateMessages still reloads its countdown but skips showing
    /// the tip.
    /// </summary>
    public static bool isMessageStop;

    /// <summary>
    /// Ticks left in the whole-screen fade; Start sets 100 and fadeinBG stops once it reaches 0.
    /// </summary>
    private int countForInit;
    /// <summary>
    /// Ticks left in the player fade-in and start message; Start sets 200 and characterFadein stops
    /// once it reaches 0.
    /// </summary>
    private int countForFadeIn;
    /// <summary>
    /// Fixed capacity of 324 slots, filled once by fadeinBG; renderers found beyond that count are
    /// never faded.
    /// </summary>
    private SpriteRenderer[] sprForOpacity = new SpriteRenderer[324];
    /// <summary>
    /// Ticks to wait before the first tip once rumiaScene is STAGE. With 120 the first tip appears
    /// on the 121st tick of that phase.
    /// </summary>
    private int messageDisplayCount = 120;
    
	/// <summary>
	/// Prepares the stage from ThisGameGlobal.rumiaStageNum; the two counters set at the end are
	/// what FixedUpdate reads to drive the fades and the start message.
	/// </summary>
	void Start ()
	{
	    // Clears a mute left by a previous stage, since a static value otherwise carries over.
	    isMessageStop = false;

	    // ステージ共通情報の初期化
	    if (ThisGameGlobal.rumiaStageNum == 30 || ThisGameGlobal.rumiaStageNum == 40)
	    {
            // Stages 30 and 40 use bg2, 55–59 bg3, 60–64 bg4 and 65–74 bg5; any other number, such
            // as 0 or 50, keeps the sprite already on Stage_BackGround. Each branch writes
            // straight to the looked-up renderer with no null check.
            SpriteRenderer sr = Module_ThisGame.getSpriteRendererFromName("Stage_BackGround");
            sr.sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Stage/bg2");
	    }
	    else if (ThisGameGlobal.rumiaStageNum >= 55 && ThisGameGlobal.rumiaStageNum <= 59)
	    {
	        SpriteRenderer sr = Module_ThisGame.getSpriteRendererFromName("Stage_BackGround");
	        sr.sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Stage/bg3");
	    }
	    else if (ThisGameGlobal.rumiaStageNum >= 60 && ThisGameGlobal.rumiaStageNum <= 64)
	    {
	        SpriteRenderer sr = Module_ThisGame.getSpriteRendererFromName("Stage_BackGround");
	        sr.sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Stage/bg4");
	    }
	    else if (ThisGameGlobal.rumiaStageNum >= 65 && ThisGameGlobal.rumiaStageNum <= 74)
	    {
	        SpriteRenderer sr = Module_ThisGame.getSpriteRendererFromName("Stage_BackGround");
	        sr.sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Stage/bg5");
	    }
        // updateMessages only runs while rumiaScene is STAGE, so setting START here holds the tips
        // back until it is changed to STAGE.
        ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.START;

        // ステージごとの固有情報の初期化
        Debug.Log("StageMain:" + ThisGameGlobal.rumiaStageNum);
        // The start position is set before the walk flag is cleared, and setGameItems and the
        // stage name come after it; characterFadein reads the flag on its first tick, so only the
        // value it holds by then decides whether the player walks in.
        ControlRumia.setStartPosition(ThisGameGlobal.rumiaStageNum);
        ThisGameGlobal.rumiaWalkWhenFadeInStage = false;
        GameItems.setGameItems(ThisGameGlobal.rumiaStageNum);

        // ステージ名の表示
        StageNameControl.setStageNameControl(ThisGameGlobal.rumiaStageNum);

        // フェードイン用カウンタの初期化
        countForInit = 100;
        // Both counters start on the same tick. The screen fade reaches full opacity on tick 90
        // and finishes on tick 100. The player fade ends on tick 20, and the start message appears
        // on tick 100.
        countForFadeIn = 200;
	}

    /// <summary>
    /// Runs on the fixed timestep, so every count in this class is in fixed ticks, not frames; each
    /// of the three steps returns early on its own when its counter or scene check says it has
    /// nothing to do.
    /// </summary>
    void FixedUpdate()
    {
        fadeinBG();
		characterFadein();
        updateMessages();
    }

    /// <summary>
    /// Counts countForFadeIn down once per tick and acts only on listed values. On 199 it turns the
    /// player's gravity off, may start a walk and makes the sprite 20% opaque. The alpha then steps
    /// up to fully opaque at 180, and on 100 the opening hint is shown once. Below 100 the method
    /// only counts down to 0.
    /// </summary>
    public void characterFadein()
    {
        // Stops for good at 0, so 200 ticks after Start this method does nothing.
        if (this.countForFadeIn <= 0)
            return;

        // Decrementing before the switch means the first call sees 199, not 200, which is why the
        // cases start at 199.
        this.countForFadeIn--;
        switch (this.countForFadeIn)
        {
            case 199:
                // Gravity is switched off here and is not switched back on anywhere in this class.
                ControlRumia.setGravity(false);

			    // 移動スタートのステージならば移動
			    if (ThisGameGlobal.rumiaStageNum != 0 && ThisGameGlobal.rumiaWalkWhenFadeInStage)
                {
			        // Stage 0 never walks in even if the flag is set; on other stages the walk
			        // starts on the very first tick, while the sprite is still only 20% opaque.
			        ControlRumia.controlPlayer_Walk(1f, 0f, "isWalk", 1);
			    }
			
                // Each step builds a new Color, so any tint on the player sprite is replaced by
                // white with the given alpha.
                ThisGameGlobal.rumia_spr.color = new Color(1f, 1f, 1f, 0.2f);
                break;
            case 188:
                ThisGameGlobal.rumia_spr.color = new Color(1f, 1f, 1f, 0.3f);
                break;
            case 186:
                ThisGameGlobal.rumia_spr.color = new Color(1f, 1f, 1f, 0.5f);
                break;
            case 184:
                ThisGameGlobal.rumia_spr.color = new Color(1f, 1f, 1f, 0.7f);
                break;
            case 182:
                ThisGameGlobal.rumia_spr.color = new Color(1f, 1f, 1f, 0.9f);
                break;
            case 180:
                // Full opacity comes on the 20th tick after Start: 11 ticks after the first step,
                // then one step every 2 ticks.
                ThisGameGlobal.rumia_spr.color = new Color(1f, 1f, 1f, 1.0f);
                break;

            // 開始攻略メッセージの表示
            case 100:
                // Shown once on the 100th tick; the tips in updateMessages are separate and go
                // through startPowerMessageMuteSE with 120 instead of 60.
                string message = "使用道具引导露米娅到达目的地吧。\n按下「开始」露米娅就会开始移动。";
                Module_ThisGame.startPowerMessage(message, 60, "MessageWindowLabel");
                break;
        }
    }

    /// <summary>
    /// 画面全体のフェードイン
    /// </summary>
    public void fadeinBG()
    {
        // At 0 the fade is over and every later tick returns here; the counter only moves down by
        // one from 100, so it stops exactly at 0.
        if (this.countForInit == 0)
            return;

        this.countForInit--;

        // Runs only on the first tick, when the counter is 99, so renderers created after that are
        // never in the list. Resources.FindObjectsOfTypeAll also returns inactive objects;
        // setOpacity later filters the list by name.
        if (this.countForInit == 99)
        {
            int i = 0;
            // シーン内の全ての SpriteRenderer を検索
            foreach (SpriteRenderer sr in Resources.FindObjectsOfTypeAll(typeof(SpriteRenderer)))
            {
                // Stops filling at the array length; if fewer renderers exist, the remaining slots
                // stay null and setOpacity skips them.
                if (i >= this.sprForOpacity.Length)
                    break;
                this.sprForOpacity[i] = sr;
                i++;
            }
        }

        switch (this.countForInit)
        {
            // Applied on the same first tick as the gathering above; the Stage_ renderers then
            // stay at alpha 0 for 44 ticks, until the counter reaches 55.
            case 99:
                this.setOpacity(new Color(1f, 1f, 1f, 0.0f));
                break;
            // From 55 down to 10, alpha rises by 0.1 every 5 ticks, so the visible part of the
            // fade takes 45 ticks.
            case 55:
                this.setOpacity(new Color(1f, 1f, 1f, 0.1f));
                break;
            case 50:
                this.setOpacity(new Color(1f, 1f, 1f, 0.2f));
                break;
            case 45:
                this.setOpacity(new Color(1f, 1f, 1f, 0.3f));
                break;
            case 40:
                this.setOpacity(new Color(1f, 1f, 1f, 0.4f));
                break;
            case 35:
                this.setOpacity(new Color(1f, 1f, 1f, 0.5f));
                break;
            case 30:
                this.setOpacity(new Color(1f, 1f, 1f, 0.6f));
                break;
            case 25:
                this.setOpacity(new Color(1f, 1f, 1f, 0.7f));
                break;
            case 20:
                this.setOpacity(new Color(1f, 1f, 1f, 0.8f));
                break;
            case 15:
                this.setOpacity(new Color(1f, 1f, 1f, 0.9f));
                break;
            case 10:
                // Fully opaque at 10; the last 10 ticks only count down to 0.
                this.setOpacity(new Color(1f, 1f, 1f, 1.0f));
                break;
        }
    }

    /// <summary>
    /// Gives one colour to each gathered renderer whose name is longer than 6 characters and begins
    /// with Stage_. For example, Stage_BackGround is changed, while a renderer named exactly
    /// Stage_, or one named Ground, is left alone. The whole colour is replaced, so RGB becomes
    /// white as well as alpha changing.
    /// </summary>
    public void setOpacity(Color _color)
    {
        for (int i = 0; i < this.sprForOpacity.Length; i++)
        {
            // Null slots are the unused tail of the fixed-size array.
            if (this.sprForOpacity[i] == null)
                continue;
            // The length check keeps Substring(0, 6) from throwing on names shorter than 6
            // characters.
            if (this.sprForOpacity[i].name.Length > 6)
            {
                if (this.sprForOpacity[i].name.Substring(0, 6) == "Stage_")
                {
                    this.sprForOpacity[i].color = _color;
                }
            }
        }
    }

    // 攻略用メッセージの更新処理
    public void updateMessages()
    {
        // 定常状態かどうか
        if (ThisGameGlobal.rumiaScene != (int)ThisGameGlobal.SCENE.STAGE)
            return;

        // 一定間隔でメッセージ表示タイミングをずらす
        if (this.messageDisplayCount > 0)
        {
            // The countdown only runs while rumiaScene is STAGE, so the initial 120-tick wait
            // starts when that phase begins, not at stage start.
            this.messageDisplayCount--;
            // The tick that brings the count to 0 still returns here; the tip is shown on the
            // following tick.
            return;
        }
        // With int arguments Random.Range excludes the upper bound, so (200, 201) always gives
        // 200, and with the decrement above tips come every 201 ticks. The reload happens before
        // the isMessageStop check, so muted ticks keep the same rhythm.
        this.messageDisplayCount = UnityEngine.Random.Range(200, 200+1);

        // メッセージ停止中は表示しない
        if (StageMain.isMessageStop)
            return;
        
        // ステージごとのメッセージを出力する
        string message = this.getRandomMessages(ThisGameGlobal.rumiaStageNum);
        // The stage number is read again on each display, so a changed rumiaStageNum takes effect
        // from the next tip.
        Module_ThisGame.startPowerMessageMuteSE(message, 120, "MessageWindowLabel");
    }

    /// <summary>
    /// Maps stage numbers to message methods: 0–2 to Stage001, 10–12 to Stage002, 20–22 to
    /// Stage003, 30–32 to Stage004, 40–42 to Stage005, 50–54 to Stage006, 55–59 to Stage007, 60–64
    /// to Stage008, 65–69 to Stage009, 70–73 to Stage010 and 74 to Stage0Last. For example, 57
    /// calls getRandomMessage_Stage007. Every method it can call fills each value it rolls, so the
    /// result is never empty.
    /// </summary>
    public string getRandomMessages(int _stageNum)
    {
        string message = string.Empty;

        switch (_stageNum)
        {
            case(0):    case(1):    case(2):
                message = getRandomMessage_Stage001();
                break;
            case(10):   case(11):   case(12):
                message = getRandomMessage_Stage002();
                break;
            case(20):   case(21):   case(22):
                message = getRandomMessage_Stage003();
                break;
            case(30):   case(31):   case(32):
                message = getRandomMessage_Stage004();
                break;
            case(40):   case(41):   case(42):
                message = getRandomMessage_Stage005();
                break;
            case(50):   case(51):   case(52):   case(53):   case(54):
                message = getRandomMessage_Stage006();
                break;
            case(55):   case(56):   case(57):   case(58):   case(59):
                message = getRandomMessage_Stage007();
                break;
            case(60):   case(61):   case(62):   case(63):   case(64):
                message = getRandomMessage_Stage008();
                break;
            case(65):   case(66):   case(67):   case(68):   case(69):
                message = getRandomMessage_Stage009();
                break;
            case(70):   case(71):   case(72):   case(73):
                message = getRandomMessage_Stage010();
                break;
            case(74):
                message = getRandomMessage_Stage0Last();
                break;
            default:
                // Any unlisted number, such as 3, 43 or a negative value, falls back to the
                // Stage001 set instead of returning an empty string.
                message = getRandomMessage_Stage001();
                break;
        }
        
        return message;
    }

    /// <summary>
    /// Picks one of 17 fixed strings; Random.Range(1, 18) on ints yields 1 to 17, and each of those
    /// values has a case, so the starting empty string is always replaced.
    /// </summary>
    public string getRandomMessage_Stage001()
    {
        string message = string.Empty;

        switch (Random.Range(1, 17 + 1))
        {
            case(1):
                message = "新月山是见习魔法使们\n的修行场所。";
                break;
            case(2):
                message = "史莱姆靠近之后会发生战斗。\n但是很弱、可以轻松击倒。";
                break;
            case(3):
                message = "魔法使们可以骑着扫帚自由地飞行。";
                break;
            case(4):
                message = "按下开关会出现魔方阵。";
                break;
            case(5):
                message = "新月山住着很多不可思议的生物。";
                break;
            case(6):
                message = "露米娅的扫帚、\n是从妈妈那里得到的。";
                break;
            case(7):
                message = "露米娅的零花钱是50先令。";
                break;
            case(8):
                message = "露米娅擅长火之魔法。";
                break;
            case(9):
                message = "这附近好像有很好吃的浆果。";
                break;
            case(10):
                message = "魔方阵只要处于启动状态、谁都可以使用。";
                break;
            case(11):
                message = "外形像巨大蘑菇的生物叫做「蘑菇人」。";
                break;
            case(12):
                message = "蘑菇人的性格非常温柔、喜欢温暖的地方。";
                break;
            case(13):
                message = "新月山的西边有一个「蚂蚁之村」。\n性格开朗的蚂蚁们住在那里。";
                break;
            case(14):
                message = "新月山的东边有一个「永夜城」。\n那里全天都是夜晚的世界。";
                break;
            case(15):
                message = "露米娅喜欢吃的东西是、\n妈妈手工制作的胡萝卜派。";
                break;
            case(16):
                message = "踩下开关后魔方阵将会被激活。";
                break;
            case(17):
                message = "虽然可以用扫帚在天空中自由地飞行、\n但露米娅不是太擅长这个。";
                break;
        }

        return message;
    }

    /// <summary>
    /// Same 17 strings in the same order as getRandomMessage_Stage001, so stages 10–12 draw the
    /// same tips as stages 0–2.
    /// </summary>
    public string getRandomMessage_Stage002()
    {
        string message = string.Empty;

        switch (Random.Range(1, 17 + 1))
        {
            case (1):
                message = "新月山是见习魔法使们\n的修行场所。";
                break;
            case (2):
                message = "史莱姆靠近之后会发生战斗。\n但是很弱、可以轻松击倒。";
                break;
            case (3):
                message = "魔法使们可以骑着扫帚自由地飞行。";
                break;
            case (4):
                message = "按下开关会出现魔方阵。";
                break;
            case (5):
                message = "新月山住着很多不可思议的生物。";
                break;
            case (6):
                message = "露米娅的扫帚、\n是从妈妈那里得到的。";
                break;
            case (7):
                message = "露米娅的零花钱是50先令。";
                break;
            case (8):
                message = "露米娅擅长火之魔法。";
                break;
            case (9):
                message = "这附近好像有很好吃的浆果。";
                break;
            case (10):
                message = "魔方阵只要处于启动状态、谁都可以使用。";
                break;
            case (11):
                message = "外形像巨大蘑菇的生物叫做「蘑菇人」。";
                break;
            case (12):
                message = "蘑菇人的性格非常温柔、喜欢温暖的地方。";
                break;
            case (13):
                message = "新月山的西边有一个「蚂蚁之村」。\n性格开朗的蚂蚁们住在那里。";
                break;
            case (14):
                message = "新月山的东边有一个「永夜城」。\n那里全天都是夜晚的世界。";
                break;
            case (15):
                message = "露米娅喜欢吃的东西是、\n妈妈手工制作的胡萝卜派。";
                break;
            case (16):
                message = "踩下开关后魔方阵将会被激活。";
                break;
            case (17):
                message = "虽然可以用扫帚在天空中自由地飞行、\n但露米娅不是太擅长这个。";
                break;
        }

        return message;
    }

    public string getRandomMessage_Stage003()
    {
        string message = string.Empty;

        // Rolls 1 to 13, with one case for each value; several of these strings also appear in
        // other stage sets.
        switch (Random.Range(1, 13 + 1))
        {
            case (1):
                message = "新月山是见习魔法使们\n的修行场所。";
                break;
            case (2):
                message = "魔法使们可以骑着扫帚自由地飞行。";
                break;
            case (3):
                message = "露米娅讨厌的事情是学习。";
                break;
            case (4):
                message = "外形是巨大蘑菇的生物叫做「蘑菇人」。";
                break;
            case (5):
                message = "蘑菇人的性格非常温和、喜欢温暖的地方。";
                break;
            case (6):
                message = "新月山到处都摆放着木箱。";
                break;
            case (7):
                message = "摆放的木箱、\n都是用创作木箱的魔法给做出来的。";
                break;
            case (8):
                message = "可以踩在木箱上。";
                break;
            case (9):
                message = "蘑菇人靠近了也不会引发战斗。\n基本上是无害的。";
                break;
            case (10):
                message = "踩下开关后魔方阵将会被激活。";
                break;
            case (11):
                message = "虽然可以用扫帚在天空中自由地飞行、\n但露米娅不是太擅长这个。";
                break;
            case (12):
                message = "露米娅最近学会了冰之魔法。";
                break;
            case (13):
                message = "冰冻的史莱姆第二天会恢复原样。";
                break;
        }

        return message;
    }

    public string getRandomMessage_Stage004()
    {
        string message = string.Empty;

        // Rolls 1 to 15, and every value has a case.
        switch (Random.Range(1, 15 + 1))
        {
            case (1):
                message = "新月山是见习魔法使们\n的修行场所。";
                break;
            case (2):
                message = "露米娅很喜欢恶作剧。\n有时会用魔法来搞恶作剧。";
                break;
            case (3):
                message = "露米娅的妈妈也是魔法使。";
                break;
            case (4):
                message = "露米娅的零花钱是50先令。";
                break;
            case (5):
                message = "新月山的西边有一个「蚂蚁之村」。\n性格开朗的蚂蚁们住在那里。";
                break;
            case (6):
                message = "虽然可以用扫帚在天空中自由地飞行、\n但露米娅不是太擅长这个。";
                break;
            case (7):
                message = "露米娅最近学会了冰之魔法。";
                break;
            case (8):
                message = "南边的岬角很高、有点危险。\n普通人去不了那里。";
                break;
            case (9):
                message = "露米娅喜欢吃的东西是、\n妈妈亲手制作的胡萝卜派。";
                break;
            case (10):
                message = "外形是巨大蘑菇的生物叫做「蘑菇人」。";
                break;
            case (11):
                message = "因为要出远门、所以带着面包。";
                break;
            case (12):
                message = "魔方阵谁都可以进入。\n有时候、蘑菇人会进去玩耍。";
                break;
            case (13):
                message = "用攒下来的零花钱买了漂亮的胸针。";
                break;
            case (14):
                message = "露米娅希望自己有一天也能学会木箱魔法。";
                break;
            case (15):
                message = "冰冻的史莱姆第二天会恢复原样。";
                break;
        }

        return message;
    }

    public string getRandomMessage_Stage005()
    {
        string message = string.Empty;

        // Rolls 1 to 17, and every value has a case.
        switch (Random.Range(1, 17 + 1))
        {
            case (1):
                message = "新月山是见习魔法使们\n的修行场所。";
                break;
            case (2):
                message = "露米娅是见习魔法使。\n梦想着有一天能成为一名出色的魔法使。";
                break;
            case (3):
                message = "新月山的东边有一个「永夜城」。\n那里全天都是夜晚的世界。";
                break;
            case (4):
                message = "虽然可以用扫帚在天空中自由地飞行、\n但露米娅不是太擅长这个。";
                break;
            case (5):
                message = "要说是喜欢汪星人还是喵星人、露米娅是汪星人派。";
                break;
            case (6):
                message = "露米娅希望有一天能到世界各地旅行。";
                break;
            case (7):
                message = "尖角岬很远、很少有人去。";
                break;
            case (8):
                message = "据说每个地区各藏着一个宝石。";
                break;
            case (9):
                message = "集齐所有的宝石后可以解锁追加关卡。";
                break;
            case (10):
                message = "船长科库的藏宝地图、\n被好好的保管在家里。";
                break;
            case (11):
                message = "这只成为了同伴的汪星人名字叫「拉奇」。";
                break;
            case (12):
                message = "露米娅的妈妈做的\n栗子饭非常好吃。";
                break;
            case (13):
                message = "宝箱里的参考书\n拿回家里好好保管起来了。";
                break;
            case (14):
                message = "露米娅如果回家太晚的话会被妈妈骂。";
                break;
            case (15):
                message = "尖角岬有时会有星星落下来。";
                break;
            case (16):
                message = "冰冻的史莱姆第二天会恢复原样。";
                break;
            case (17):
                message = "露米娅的等级只有3。　是个菜鸟魔法使。\n不过、她的行动力还是不赖的。";
                break;
        }

        return message;
    }

    public string getRandomMessage_Stage006()
    {
        string message = string.Empty;

        // Rolls 1 to 16, and every value has a case.
        switch (Random.Range(1, 16 + 1))
        {
            case (1):
                message = "新月山有时会有魔物出没。";
                break;
            case (2):
                message = "要说是喜欢汪星人还是喵星人、露米娅是汪星人派。";
                break;
            case (3):
                message = "因为要出远门、所以带着面包。";
                break;
            case (4):
                message = "有一种吃下后能暂时增强魔力的「魔法果实」。\n味道非常的酸。";
                break;
            case (5):
                message = "这世界上有一种叫做战斗果实的水果。\n吃下后力量会增强但露米娅不能吃。";
                break;
            case (6):
                message = "森林里住着一头叫做熊五郎的熊。 \n是露米娅的朋友。";
                break;
            case (7):
                message = "熊五郎正拿着棒球棍挥着玩。";
                break;
            case (8):
                message = "新月山的山脚有个村庄。\n那里有露米娅的朋友。";
                break;
            case (9):
                message = "新月山的西边有一个「蚂蚁之村」。\n最近他们的食物经常被老鼠偷走。";
                break;
            case (10):
                message = "蘑菇人和熊五郎是朋友。\n两人(?)经常一起玩。";
                break;
            case (11):
                message = "露米娅的等级只有3。　是个菜鸟魔法使。\n不过、她的行动力还是不赖的。";
                break;
            case (12):
                message = "新月山有四个季节。\n现在是秋季。";
                break;
            case (13):
                message = "拉奇喜欢很窄的地方、\n经常钻到木箱里去。";
                break;
            case (14):
                message = "拉奇喜欢的食物是\n在新月山经常能采摘到的浆果。";
                break;
            case (15):
                message = "到了夜晚魔法的力量似乎会变强。";
                break;
            case (16):
                message = "冲刺时会无视途中的东西。\n只会笔直地往前冲。";
                break;
        }

        return message;
    }

    public string getRandomMessage_Stage007()
    {
        string message = string.Empty;

        // Rolls 1 to 14, and every value has a case.
        switch (Random.Range(1, 14 + 1))
        {
            case (1):
                message = "用攒下来的零花钱买了漂亮的胸针。";
                break;
            case(2):
                message = "有一种吃下后能暂时增强魔力的「魔法果实」。\n味道非常的酸。";
                break;
            case (3):
                message = "这世界上有一种叫做战斗果实的水果。\n吃下后力量会增强但露米娅不能吃。";
                break;
            case (4):
                message = "森林里住着一头叫做熊五郎的熊。 \n是露米娅的朋友。";
                break;
            case (5):
                message = "熊五郎正拿着棒球棍挥着玩。";
                break;
            case (6):
                message = "新月山的西边有一个「蚂蚁之村」。\n最近他们的食物经常被老鼠偷走。";
                break;
            case (7):
            	message = "蘑菇人和熊五郎是朋友。\n两人(?)经常一起玩。";
                break;
            case (8):
                message = "拉奇喜欢很窄的地方、\n经常钻到木箱里去。";
                break;
            case (9):
                message = "新月山生息着的\n水蓝色的生物叫做「史莱姆果冻」。";
                break;
            case (10):
                message = "到了夜晚魔法的力量似乎会变强。";
                break;
            case (11):
                message = "冲刺时会无视途中的东西。\n只会笔直地往前冲。";
                break;
            case (12):
                message = "暂停时角色会唱歌哦。";
                break;
            case (13):
                message = "捡到的石板没有想象的重。";
                break;
            case (14):
                message = "权左经常丢三落四的。";
                break;
        }


        return message;
    }

    public string getRandomMessage_Stage008()
    {
        string message = string.Empty;

        // Rolls 1 to 20, and every value has a case.
        switch (Random.Range(1, 20 + 1))
        {
            case (1):
                message = "外形像巨大蘑菇的生物叫做「蘑菇人」。";
                break;
            case(2):
                message = "魔方阵谁都可以进入。\n有时候、蘑菇人会进去玩耍。";
                break;
            case (3):
                message = "森林里住着一头叫做熊五郎的熊。 \n是露米娅的朋友。";
                break;
            case (4):
                message = "熊五郎正拿着棒球棍挥着玩。";
                break;
            case (5):
                message = "新月山的西边有一个「蚂蚁之村」。\n最近他们的食物经常被老鼠偷走。";
                break;
            case (6):
            	message = "蘑菇人和熊五郎是朋友。\n两人(?)经常一起玩。";
                break;
            case (7):
                message = "权左是这个世界的魔王的手下。";
                break;
            case (8):
                message = "权左有个小弟叫「鼠吉」、是只松鼠。\n但是鼠吉似乎以为自己是老鼠。";
                break;
            case (9):
                message = "权左戴着自己很喜欢的帽子。\n那帽子是在路边捡来的。";
                break;
            case (10):
                message = "权左被捕鼠器夹到过3次。";
                break;
            case (11):
                message = "拉奇喜欢很窄的地方、\n经常钻到木箱里去。";
                break;
            case (12):
                message = "权左曾经和这个世界的勇者战斗过。";
                break;
            case (13):
                message = "鼠吉希望自己也能变得像权左那样。";
                break;
            case (14):
                message = "鼠吉其实胆子很小。\n不敢独自睡觉所以总是和权左一起睡。";
                break;
            case (15):
                message = "到了夜晚魔法的力量似乎会变强。";
                break;
            case (16):
                message = "冲刺时会无视途中的东西。\n只会笔直地往前冲。";
                break;
            case (17):
                message = "暂停时、角色会思考点心吃什么。";
                break;
            case (18):
                message = "提供小船的蘑菇人的等级是10。\n这个等级在蘑菇人界属于有名的冒险家。";
                break;
            case (19):
                message = "蘑菇人会说人的语言。\n是种很聪明的生物。";
                break;
            case (20):
                message = "其实露米娅会使用预测天气的魔法。\n这对新月山山脚的村民们来说很宝贵。";
                break;
        }


        return message;
    }

    public string getRandomMessage_Stage009()
    {
        string message = string.Empty;

        // Rolls 1 to 18, and every value has a case.
        switch (Random.Range(1, 18 + 1))
        {
            case (1):
                message = "外形是巨大蘑菇的生物叫做「蘑菇人」。";
                break;
            case (2):
                message = "森林里住着一头叫做熊五郎的熊。 \n是露米娅的朋友。";
                break;
            case (3):
                message = "熊五郎正拿着棒球棍挥着玩。";
                break;
            case (4):
            	message = "蘑菇人和熊五郎是朋友。\n两人(?)经常一起玩。";
                break;
            case (5):
                message = "权左是这个世界的魔王的手下。";
                break;
            case (6):
                message = "权左有个小弟叫「鼠吉」、是只松鼠。\n但是鼠吉似乎以为自己是老鼠。";
                break;
            case (7):
                message = "权左戴着自己很喜欢的帽子。\n那帽子是在路边捡来的。";
                break;
            case (8):
                message = "权左被捕鼠器夹到过3次。";
                break;
            case (9):
                message = "拉奇喜欢的食物是\n在新月山经常能采摘到的浆果。";
                break;
            case (10):
                message = "权左曾经和这个世界的勇者战斗过。";
                break;
            case (11):
                message = "鼠吉希望自己也能变得像权左那样。";
                break;
            case (12):
                message = "鼠吉其实胆子很小。\n不敢独自睡觉所以总是和权左一起睡。";
                break;
            case (13):
                message = "冲刺时会无视途中的东西。\n只会笔直地往前冲。";
                break;
            case (14):
                message = "暂停时角色会唱歌哦。";
                break;
            case (15):
                message = "遗迹里面意外的很干净。\n似乎平时被打理的很好。";
                break;
            case (16):
                message = "蘑菇人会说人的语言。\n是种很聪明的生物。";
                break;
            case (17):
                message = "蘑菇人意外地很爱干净。";
                break;
            case (18):
                message = "其实露米娅会使用预测天气的魔法。\n这对新月山山脚的村民们来说很宝贵。";
                break;
        }


        return message;
    }

    public string getRandomMessage_Stage010()
    {
        string message = string.Empty;

        // Written as Random.Range(1, 15) instead of the N + 1 form used elsewhere; it still yields
        // 1 to 14, matching the 14 cases.
        switch (Random.Range(1, 15))
        {
            case (1):
                message = "露米娅是见习魔法使。\n梦想着有一天能成为一名出色的魔法使。";
                break;
            case (2):
                message = "史莱姆靠近之后会发生战斗。\n但是很弱、可以轻松击倒。";
                break;
            case (3):
                message = "扫帚的大小可以自由自在的变化。";
                break;
            case (4):
                message = "要说是喜欢汪星人还是喵星人、露米娅是汪星人派。";
                break;
            case (5):
                message = "露米娅希望有一天能到世界各地旅行。";
                break;
            case (6):
                message = "露米娅喜欢吃的东西是、\n妈妈手工制作的胡萝卜派。";
                break;
            case (7):
                message = "因为要出远门、所以带着面包。";
                break;
            case (8):
                message = "手工制作的小扫帚完成了。";
                break;
            case (9):
                message = "权左曾经和这个世界的勇者战斗过。";
                break;
            case (10):
                message = "鼠吉其实胆子很小。\n不敢独自睡觉所以总是和权左一起睡。";
                break;
            case (11):
                message = "露米娅的妈妈、\n希望露米娅能成为一个出色的魔法使。";
                break;
            case (12):
                message = "新月山生息着的\n水蓝色的生物叫做「史莱姆果冻」。";
                break;
            case (13):
                message = "暂停时、角色会思考点心吃什么。";
                break;
            case (14):
                message = "遗迹里面意外的很干净。\n似乎平时被打理的很好。";
                break;
        }


        return message;
    }

    /// <summary>
    /// Only stage 74 reaches this set; it rolls 1 to 3, and each value has a case.
    /// </summary>
    public string getRandomMessage_Stage0Last()
    {
        string message = string.Empty;

        switch (Random.Range(1, 3 + 1))
        {
            case (1):
                message = "露米娅是见习魔法使。\n梦想着有一天能成为一名出色的魔法使。";
                break;
            case (2):
                message = "露米娅的妈妈、\n希望露米娅能成为一个出色的魔法使。";
                break;
            case (3):
                message = "露米娅喜欢快乐的事。\n今后也会为了寻找快乐而踏上旅途的。";
                break;
        }


        return message;
    }
}
