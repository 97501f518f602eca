using UnityEngine;

/// <summary>
/// The stage timer of the stage interface. It counts whole seconds down in fixed steps while the
/// stage runs (rumiaScene STAGE), so the menu, the dialogs and the result pause it, and shows them
/// on its label; at 0 the stage fails and the time-up screen appears.
/// </summary>
public class Timer_update : MonoBehaviour
{
	/// <summary>
	/// The seconds left, as last set or counted.
	/// </summary>
	public static int latestTime;
	private static bool isCounting;
	private static int stepCount;

	// 0.02 s per fixed step
	private const int STEPS_PER_SECOND = 50;

	void Start()
	{
		stopTimer(0);
		resetTimer(StageControl.getTimeLimitOnStage(ThisGameGlobal.rumiaStageNum));
	}

	void FixedUpdate()
	{
		if (isCounting && ThisGameGlobal.rumiaScene == (int)ThisGameGlobal.SCENE.STAGE && ++stepCount >= STEPS_PER_SECOND)
		{
			stepCount = 0;
			latestTime--;
			if (latestTime <= 0)
				timeUp();
		}
		GetComponent<UILabel>().text = latestTime.ToString();
	}

	public static void startTimer(int _time)
	{
		resetTimer(_time);
		isCounting = true;
	}

	/// <summary>
	/// Pauses the count. Every caller passes 120; nothing shows what it stands for, so it is not read.
	/// </summary>
	public static void stopTimer(int _number)
	{
		isCounting = false;
	}

	public static void resetTimer(int _time)
	{
		latestTime = _time;
		stepCount = 0;
	}

	private static void timeUp()
	{
		isCounting = false;
		ThisGameGlobal.isFailed = 1;
		ThisGameGlobal.rumiaScene = (int)ThisGameGlobal.SCENE.RESULT;
		ControlRumia.resetAction();
		Module_ThisGame.createPrefabs(Vector3.zero, "Prefabs/TimeUp", "TimeUpControl");
	}
}
