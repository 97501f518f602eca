/*
 * Drives one sprite character in an event scene: it fades the sprite in at start, moves it by a
 * queued offset in fixed steps, and can fade it out and destroy it. FixedUpdate runs movement,
 * fade-in and fade-out each physics tick, all sharing the SpriteRenderer and Transform of the same
 * object. Scene scripts start a move with moveEventObject, poll isMoving, turn the sprite with
 * setDirection and switch Animator bools. Arrival clears the move's animation bool and allows
 * direction changes again.
 */
using UnityEngine;

/// <summary>
/// イベントシーンキャラクタースクリプトインスタンスクラス
/// </summary>
public class EventScene_Character : MonoBehaviour {
	public int waitTime;
	public GameObject gObj;
	public SpriteRenderer spr;
	public Transform tf;
	public Animator ani;
	public Transform eventAutoMoveTf;
	/// <summary>
	/// Offset still to travel, in world units. Each movement step subtracts from it until both axes
	/// are within one step.
	/// </summary>
	public Vector2 eventAutoMovePos;
	/// <summary>
	/// Speed type looked up by calcMoveSpeed; 0 means no move is active, which is what isMoving
	/// reports.
	/// </summary>
	public int eventAutoMoveSpeed;
	public float moveSpeed;
	/// <summary>
	/// Counts ticks so that a step is taken only on every second FixedUpdate.
	/// </summary>
	public int eventAutoMoveWaitCount;
	public int objectType;
	/// <summary>
	/// Ticks left in the fade-in or fade-out; 0 means that fade is not running.
	/// </summary>
	private int fadeInTime;
	private int fadeOutTime;
	public int direction;
	/// <summary>
	/// Whether a move switched on an Animator bool that must be cleared on arrival; setAnimePattern
	/// names that bool.
	/// </summary>
	private bool setAnime = false;
	private string setAnimePattern = string.Empty;
	/// <summary>
	/// While false, setDirection ignores calls. A move started with _isChangeDirection false keeps
	/// it false until arrival.
	/// </summary>
	private bool isChangeDirection = true;
	
	// Use this for initialization
	void Start () {
		// initialize game object
		gObj = this.gameObject;
		spr = gObj.GetComponent<SpriteRenderer>();
		eventAutoMoveTf = tf = gObj.GetComponent<Transform> ();
		// initialize variables
		fadeInTime = 20;
		// Starts fully transparent; updateFadeIn raises alpha over the next 20 ticks.
		spr.color = new Color (1f, 1f, 1f, 0f);
		// 待機時間
		waitTime = 0;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	 	updateAutoMovement ();
		updateFadeIn ();
		updateFadeOut ();
	}

	/// <summary>
	/// イベントオブジェクトの自動移動を更新します
	/// </summary>
	public void updateAutoMovement ()
	{
		if (eventAutoMoveSpeed == 0) 
		{
			return;
		}
		
		// The counter goes 1 (return), then 2 (step taken, reset to 0), so the object moves on
		// every second tick.
		eventAutoMoveWaitCount = eventAutoMoveWaitCount + 1;
		if (eventAutoMoveWaitCount<=1) 
		{
			return;
		}
		eventAutoMoveWaitCount = 0;

		// Works on a Vector2 copy; writing it back to the Transform sets z to 0.
		Vector2 tfPosition = tf.position;
		
		moveSpeed = calcMoveSpeed (eventAutoMoveSpeed);
		
		// Keeps stepping while either axis has more than one step left. Example: offset (1, 0) at
		// speed type 3 moves 0.035 per step; x goes 0.965, 0.93, and after 28 steps is 0.02, which
		// snaps to 0, so 0.98 units are moved.
		if (Mathf.Abs (eventAutoMovePos.x) > moveSpeed || Mathf.Abs (eventAutoMovePos.y) > moveSpeed) {
			if (eventAutoMovePos.x != 0f) {
				float tempMoveSpeed = moveSpeed;
				// The step takes the sign of the remaining offset, so a negative offset moves left
				// or down.
				if (eventAutoMovePos.x <= 0f) {
					tempMoveSpeed = -1f * moveSpeed;	
				}
				eventAutoMovePos.x -= tempMoveSpeed;
				if (Mathf.Abs (eventAutoMovePos.x) < Mathf.Abs (tempMoveSpeed)) {
					eventAutoMovePos.x = 0f;	
				}
				tfPosition.x += tempMoveSpeed;
			}
			if (eventAutoMovePos.y != 0f) {
				float tempMoveSpeed = moveSpeed;
				if (eventAutoMovePos.y <= 0f) {
					tempMoveSpeed = -1f * moveSpeed;	
				}
				eventAutoMovePos.y -= tempMoveSpeed;
				// Like x, the y remainder snaps to zero once under one step, so neither goes back
				// and forth while the other keeps the move going.
				if (Mathf.Abs (eventAutoMovePos.y) < Mathf.Abs (tempMoveSpeed)) {
					eventAutoMovePos.y = 0f;	
				}
				tfPosition.y += tempMoveSpeed;
			}
			eventAutoMoveTf.position = tfPosition;
		} else {
			// Arrival: clearing the speed makes isMoving false, the move's Animator bool is
			// switched off and setDirection works again.
			eventAutoMoveSpeed = 0;
			if (setAnime) {
				setAnime = false;
				resetAnimation (setAnimePattern);
			}
			isChangeDirection = true;
		}
	}

	/// <summary>
	/// fadeInTime counts from 20 down to 1, so alpha goes 0, 0.06, 0.12 and reaches 19 × 0.06 =
	/// 1.14 on the last tick.
	/// </summary>
	public void updateFadeIn()
	{
		if (fadeInTime == 0) 
		{
			return;	
		}
		
		Color color = spr.color;
		int currentTime = 20 - fadeInTime;
		color.a = 0.06f * currentTime;
		spr.color = color;
		fadeInTime = fadeInTime - 1;
	}
	
	/// <summary>
	/// Alpha falls by 0.05 per tick: fadeOutTime 20 gives 1 and fadeOutTime 1 gives 0.05; after
	/// that tick the GameObject is destroyed.
	/// </summary>
	public void updateFadeOut()
	{
		if (fadeOutTime == 0) 
		{
			return;	
		}
		
		Color color = spr.color;
		int currentTime = 20 - fadeOutTime;
		color.a = 1f - 0.05f * currentTime;
		spr.color = color;
		fadeOutTime = fadeOutTime - 1;
		
		if (fadeOutTime == 0) 
		{
			Destroy (gObj);
		}
	}

	/// <summary>
	/// Starts the 20-tick fade-out. The object is destroyed at the end, after which references to
	/// it compare equal to null.
	/// </summary>
	public void setFadeout()
	{
		fadeOutTime = 20;
	}

	/// <summary>
	/// Maps a speed type to world units per step: types 1 to 10 rise from 0.025 to 0.14, 100 gives
	/// 0.3 and any other value gives 0.
	/// </summary>
	public float calcMoveSpeed(int _speedType)
	{
		// 移動タイプを処理し、処理結果を返す
		float result = 0f;
		switch (_speedType) {
			case 1:
				result = 0.025f;
				break;
			case 2:
				result = 0.03f;
				break;
			case 3:
				result = 0.035f;
				break;
			case 4:
				result = 0.05f;
				break;
			case 5:
				result = 0.065f;
				break;
			case 6:
				result = 0.08f;
				break;
			case 7:
				result = 0.095f;
				break;
			case 8:
				result = 0.11f;
				break;
			case 9:
				result = 0.125f;
				break;
			case 10:
				result = 0.14f;
				break;
			case 100:
				result = 0.3f;
				break;
			default:
				result = 0f;
				break;
		}
		return result;
	}
	
	/// <summary>
	/// 移動状態かどうかを返す
	/// </summary>
	/// <returns>
	/// 移動状態かどうか<c>true</c> if this instance is moving; otherwise, <c>false</c>.
	/// </returns>
	public bool isMoving()
	{
		if (eventAutoMoveSpeed == 0) 
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// オブジェクトタイプからキャラクターの初期情報を設定する
	/// </summary>
	public void setCharacterFromObjectType ()
	{
		// Fetches its own references, so it does not depend on Start having run.
		gObj = this.gameObject;
		spr = gObj.GetComponent<SpriteRenderer> ();
		tf = this.transform;
		// Each listed objectType loads an animator controller and the first sprite of a sheet from
		// Resources. An unlisted type leaves the controller and sprite unchanged.
		switch (objectType) 
		{
			case 0 :	// ルーミア
				ani = gObj.GetComponent<Animator> ();
				ani.runtimeAnimatorController = Resources.Load ("Sprites/CharacterRumia/ルーミア_Anim") as RuntimeAnimatorController;
				spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/CharacterRumia/ルーミア","ルーミア_0");
				break;
			case 1 :	// バニラ妖精
				ani = gObj.GetComponent<Animator> ();
				ani.runtimeAnimatorController = Resources.Load ("Animations/Character/ブナピー_Anim") as RuntimeAnimatorController;
				spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Stage/ブナピ赤","ブナピ赤_0");
				break;
			case 2 : // 犬
				ani = gObj.GetComponent<Animator> ();
				ani.runtimeAnimatorController = Resources.Load ("Sprites/Stage/犬_anime") as RuntimeAnimatorController;
				spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Stage/犬", "犬_0");
				break;
			case 3 : // エンディングおくう
				ani = gObj.GetComponent<Animator> ();
				ani.runtimeAnimatorController = Resources.Load ("Sprites/Ending/end4_0") as RuntimeAnimatorController;
				spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Ending/end4", "end4_0");
				break;
			case 4 : // ゴンザレス
				ani = gObj.GetComponent<Animator> ();
				ani.runtimeAnimatorController = Resources.Load ("Sprites/Stage/ゴンザ_Anim") as RuntimeAnimatorController;
				spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Stage/ゴンザ", "ゴンザ_0");
				break;
			case 5 : // ねず吉
				ani = gObj.GetComponent<Animator> ();
				ani.runtimeAnimatorController = Resources.Load ("Sprites/Stage/ねず吉_Anim") as RuntimeAnimatorController;
				spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Stage/ねず吉", "ねず吉_0");
				break;
			case 6 : // ブナピと船
				ani = gObj.GetComponent<Animator> ();
				ani.runtimeAnimatorController = Resources.Load ("Sprites/Stage/ブナピと船_Anim") as RuntimeAnimatorController;
				spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Stage/ブナピと船", "ブナピと船_0");
				break;
			case 7 : // めりぃ
				ani = gObj.GetComponent<Animator> ();
				ani.runtimeAnimatorController = Resources.Load ("Sprites/Ending/scene_obj3_Anim") as RuntimeAnimatorController;
				spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Ending/scene_obj3", "scene_obj3_0");
				break;
			case 8 : // 光の玉
				ani = gObj.GetComponent<Animator> ();
				ani.runtimeAnimatorController = Resources.Load ("Sprites/Stage/光（小）_50_50_Anim") as RuntimeAnimatorController;
				// Only this type switches on an Animator bool during setup.
				ani.SetBool ("isFlush", true);
				spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Stage/光（小）_50_50", "光（小）_50_50_0");
				break;
			case 9 : // クマごろ
				ani = gObj.GetComponent<Animator> ();
				ani.runtimeAnimatorController = Resources.Load ("Sprites/Stage/くまごろ_0") as RuntimeAnimatorController;
				spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Stage/くまごろ", "くまごろ_0");
				break;
			case 10 : // 宝箱
				ani = gObj.GetComponent<Animator> ();
				ani.runtimeAnimatorController = Resources.Load ("Sprites/Stage/宝箱_0") as RuntimeAnimatorController;
				spr.sprite = Module_ThisGame.getSpriteFromMultiple ("Sprites/Stage/宝箱", "宝箱_0");
				break;
		}
		// Applies the stored direction field, so that field must be set before this call.
		setDirection (direction);
	}
	
	public void setDirection(int _direction = 0)
	{
		if (!isChangeDirection) 
		{
			return;	
		}
		direction = _direction;
		// Direction 0 uses scale (2, 2); any other value mirrors the sprite with an x scale of -2.
		if (direction == 0) 
		{
			tf.localScale = new Vector3 (2f, 2f, 1f);	
		}
		else
		{
			tf.localScale = new Vector3 (-2f, 2f, 1f);	
		}
	}
	
	public void setAnimation(string _ani)
	{
		// Fetches the Animator on each call, so it works even if ani was never assigned.
		ani = gObj.GetComponent<Animator> ();
		ani.SetBool (_ani,true);
	}

	public void resetAnimation(string _ani)
	{
		ani = gObj.GetComponent<Animator> ();
		ani.SetBool (_ani,false);
	}

	/// <summary>
	/// イベントオブジェクトの移動を開始する
	/// </summary>
	public void moveEventObject(Vector2 _pos, int _speed = 1, bool _setAnim = true, bool _isChangeDirection = true, string _animPattern = "isWalk")
	{
		// A new call replaces any move in progress. The offset is relative to the current
		// position, not a target point.
		eventAutoMovePos = _pos;
		eventAutoMoveSpeed = _speed;
		isChangeDirection = _isChangeDirection;
		// With _setAnim false, the earlier setAnime flag and pattern stay as they were.
		if (_setAnim) 
		{
			setAnime = _setAnim;
			setAnimePattern = _animPattern;
			setAnimation (_animPattern);
		}
	}

	public void setOrderInLayer(int _i)
	{
		spr.sortingOrder = _i;
	}

	public void callSE(string _seName)
	{
		Module_ThisGame.audioSE_Play (_seName,"SE3");
	}
}
