/// <summary>
/// Stage facts by stage number (0 to 2, 10 to 12, 20 to 22, 30 to 32, 40 to 42, 50 to 74).
/// </summary>
public class StageControl
{
	/// <summary>
	/// The name of the stage's root object, e.g. "GameScene_Stage012".
	/// </summary>
	public static string getStageName(int _stageNum)
	{
		return "GameScene_Stage" + _stageNum.ToString("000");
	}

	/// <summary>
	/// The level that holds the stage, e.g. "stage012".
	/// </summary>
	public static string getStageSceneName(int _stageNum)
	{
		return "stage" + _stageNum.ToString("000");
	}

	/// <summary>
	/// Seconds, as Timer_update counts; every stage has the same minute.
	/// </summary>
	public static int getTimeLimitOnStage(int _stageNum)
	{
		return 60;
	}

	/// <summary>
	/// The first world's stages explain the items.
	/// </summary>
	public static bool setVisibleItemDescription(int _stageNum)
	{
		return _stageNum < 10;
	}
}
