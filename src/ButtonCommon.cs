/*
 * Shared base for clickable sprite buttons: checkPushed tests for a click, updateCursor tracks
 * hover and setVisible sets alpha and the isVisible flag. Every check reads shared state from
 * ThisGameGlobal, including the 2D collider under the mouse.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public abstract class ButtonCommon : MonoBehaviour
{ //------------------------------//

    public GameObject gObj;
    public SpriteRenderer spr;
    public Transform tf;
    public bool isSelected;// マウスが合わせてる
    public bool isPushing;// マウスで押してる
    public bool isPushed;// マウスを放した
    public bool isVisible;

    // 連打防止
    public int waitTime;

    //------------------------------//

    void Start()
    {
        waitTime = 0;
    }


    //------------------------------//

    void FixedUpdate()
    {

    }


    //------------------------------//

    //------------------------------//
    // ・ボタンチェック
    //------------------------------//
    public bool checkPushed()
    {

        // Whenever rumiaScene is 6, no button reports a click, whatever its own flags.
        if ( ThisGameGlobal.rumiaScene == 6 )
        {
            return false;
        }


        if ( !isVisible ) { return false; }
        if ( ThisGameGlobal.isSelectionObject) { return false; }
        // A button already pushing or pushed keeps returning true even when isMouseSelection is
        // false or the cursor is elsewhere.
        if ( isPushing) { return true; }
        if ( isPushed)  { return true; }
        if ( ThisGameGlobal.isMouseSelection == false){ return false; }

        // Otherwise the result is true only when mouse selection is on and the global collider
        // belongs to this button's gObj.
        if ( ThisGameGlobal.collid2d)
        {
            if ( ThisGameGlobal.collid2d.gameObject == this.gObj)
            {
                return true;
            }
        }

        return false;
    }

    //------------------------------//
    // ・カーソルに合わせると変わるやつ用
    //------------------------------//
    public void updateCursor( bool _visible = true )
    {
        if ( !isVisible ) { return; }
        if ( ThisGameGlobal.isSelectionObject) { return; }
        if ( isPushing) { return; }
        if ( isPushed) { return; }
        // When a selected button loses the cursor and _visible is true, setVisible(2) restores
        // full alpha. This happens whether the cursor moves onto another collider or onto nothing,
        // but only the move onto nothing plays the sound effect.
        if ( ThisGameGlobal.collid2d)
        {
            if ( ThisGameGlobal.collid2d.gameObject == this.gObj)
            {
                // 触ってるオブジェクトが自分
                isSelected = true;
            }
            else
            {
                if ( isSelected&&_visible )
                {
                    setVisible(2);
                }
                isSelected = false;
            }
        }
        else
        {
            if ( isSelected&&_visible )
            {
                Module_ThisGame.audioSE_Play("b_070", "SE");
                setVisible(2);
            }
            isSelected = false;
        }
    }


    //------------------------------//
    // ・カーソル表示管理
    //------------------------------//
    public void setVisible( int _visible )
    {
        var col = new Color(1f,1f,1f,1f);

        // Values other than 0, 1 and 2 still write opaque white but leave isVisible unchanged.
        switch(_visible)
        {
            case 0:
                col.a = 0f;
                isVisible = false;
                break;

            case 1:
                col.a = 0.5f;
                isVisible = true;
                break;

            case 2:
                col.a = 1f;
                isVisible = true;
                break;          
        }

        spr.color = col;
    }

} //Class
