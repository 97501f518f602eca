using UnityEngine;

/// <summary>
/// State shared by every script. It is static, so it lasts for the whole run, across scene loads.
/// </summary>
public class ThisGameGlobal
{
	/// <summary>
	/// rumiaScene values: 0 title and story scenes, 1 placing items, 2 the stage running.
	/// </summary>
	public enum SCENE { TITLE, START, STAGE, MENU, CONFIRM, RESULT }

	// シーンとステージ
	public static int rumiaScene;
	public static int rumiaScenePrev;
	public static int rumiaStageNum;
	public static int callScenarioStageNum;
	public static int stageSelect_stagePattern;
	public static int stageSelect_stagenum;
	public static int isFailed;
	public static int gridCount;
	public static bool rumiaWalkWhenFadeInStage;

	// メッセージ
	public static int messageSize;
	public static int messageWaitTime;
	public static int charsPerSecond;
	public static string mOrigTypeWriterEffectMsg = string.Empty;
	public static string mOrigTypeWriterEffectSpeech = string.Empty;
	public static bool isMessageSelection;
	public static bool isMessageSending;
	public static bool isMessageWaiting;
	public static bool isSpeechWaiting;
	public static bool muteMessageSE;
	public static bool isKeyUp;
	public static bool isKeyDown;

	// 進行状況（セーブデータ）
	/// <summary>
	/// One entry per world 0 to 4.
	/// </summary>
	public static bool[] isGetTresureItems = new bool[5];
	public static int isGetTresureItemNum;
	public static bool isGetTresureItemOnThisMap;
	public static bool isGetTresureItemOnThisStage;
	public static bool isAddStage_0StageOpeningEnd;
	public static bool isDisplayAddStage;
	public static bool isDisplayItemDescription;
	public static int isBestTime_001;
	public static int isBestTime_002;
	public static int isBestTime_003;
	public static int isBestTime_004;
	public static int isBestTime_005;

	// 設定
	public static bool isBGMOFF;
	public static bool isSEOFF;

	// ルーミアの状態
	public static bool isDash;
	public static bool isMagicFruit;
	public static Animator rumia_ani;
	public static SpriteRenderer rumia_spr;
	public static GameObject rumia_BalloonObj;

	// マウス
	public static Collider2D collid2d;
	public static bool isMouseSelection;
	public static GameObject isSelectionObject;
	public static Transform isSelectionObjectTransform;
}

/// <summary>
/// Story characters by the objectType EventScene_Character.setCharacterFromObjectType takes.
/// </summary>
public enum CHARACTER_LIST
{
	RUMIA = 0,
	OSUSHI = 2,
	GONZA = 4,
	NEZU = 5,
}

/// <summary>
/// Facing for EventScene_Character.setDirection: RIGHT keeps the drawn facing, LEFT mirrors it.
/// </summary>
public enum DIRECTION
{
	RIGHT = 0,
	LEFT = 1,
}

/// <summary>
/// Animator bool names of the story characters.
/// </summary>
public class CHARACTER_ANIMATION_FLAG
{
	public const string IS_WALK = "isWalk";
	public const string IS_BARK = "isBark";
	public const string IS_READ_STONE_PLANE = "isReadStonePlane";
}
