/*
 * Moves a sprite object in a straight line for a set number of fixed ticks, optionally after a
 * delay. setMovement loads direction, speed type, duration and delay; each FixedUpdate then calls
 * movement, which first waits out waitTime, then spends one moveTime per tick shifting the
 * position by the step from calcMoveSpeed.
 */
using UnityEngine;

public class StageMain_MenuObjects : MonoBehaviour
{
    // 共通に使用する変数と関数
    GameObject gObj;
    SpriteRenderer spr;
    Transform tf;

    public int moveTime;
    public int moveSpeed;
    public int waitTime;
    // 2:下,8:上,4:左,6:右
    public int moveDirection = 1;


	void Start()
    {
        this.gObj = this.gameObject;
        this.spr = this.GetComponent<SpriteRenderer>();
        this.tf = this.GetComponent<Transform>();
	}

    void FixedUpdate()
    {
        this.movement();

    }

    public void setMovement(int _direction = 2, int _moveSpeed = 1, int _moveTime = 10, int _waitTime = 0)
    {
        this.moveTime = _moveTime;
        this.moveSpeed = _moveSpeed;
        this.moveDirection = _direction;

        this.waitTime = _waitTime;
    }


    /// <summary>
    /// 客引きオブジェクトなどの移動処理
    /// </summary>
    public void movement()
    {
        // A speed type of 0 freezes everything, including both countdowns, whereas an unknown type
        // that maps to 0 still uses up moveTime without moving.
        if (this.moveSpeed == 0)
            return;
        if (this.moveTime <= 0)
            return;
        // 待機処理
        if (this.waitTime > 0)
        {
            this.waitTime--;
            return;
        }
        this.moveTime--;

        float tmpMoveSpeed;
        Vector3 tmpPos = this.tf.position;
        tmpMoveSpeed = calcMoveSpeed(this.moveSpeed);
        // Directions follow a numeric keypad; the default of 1 matches no case, so the object
        // stays put while moveTime still runs down.
        switch (this.moveDirection)
        {
            case 2:      // 下に移動
                tmpPos.y = tmpPos.y - tmpMoveSpeed;
                break;
            case 8:      // 上に移動
                tmpPos.y = tmpPos.y + tmpMoveSpeed;
                break;
            case 4:      // 左に移動
                tmpPos.x = tmpPos.x - tmpMoveSpeed;
                break;
            case 6:      // 右に移動
                tmpPos.x = tmpPos.x + tmpMoveSpeed;
                break;
        }
        this.tf.position = tmpPos;

    }

    // 移動速度の計算
    public float calcMoveSpeed(int _speedType)
    {
        float target = 0f;

        // Per-tick step in world units: type 4 for 10 ticks moves 0.5 units, while type 100 moves
        // 0.3 per tick.
        switch (_speedType)
        {
            case 1:
                target = 0.025f;
                break;
            case 2:
                target = 0.03f;
                break;
            case 3:
                target = 0.035f;
                break;
            case 4:
                target = 0.05f;
                break;
            case 5:
                target = 0.07f;
                break;
            case 100:
                target = 0.3f;
                break;
            default:
                target = 0;
                break;
        }

        return target;
    }

}
