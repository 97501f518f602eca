/*
 * Makes a clickable object in the ending act as a return-to-title button. Update runs a
 * frame-based countdown started by return2Title, then checks for a click on this object's
 * collider; isPushed latches the first press.
 */
using UnityEngine;

public class StoryEnding_Button : MonoBehaviour
{
    public GameObject gObj;

    public bool isPushing;
    public bool isPushed;

    public int fadeoutCount;

	void Start()
    {
        this.gObj = this.gameObject;
	}

    void Update()
    {
        if (this.fadeoutCount > 0)
        {
            this.fadeoutCount--;
            this.return2TitleUpdate();
        }

        // The countdown runs before this check, so the first decrement from 61 to 60, and the
        // sound, come on the frame after the click.
        if (this.isPushed == false && this.checkPushed())
        {
            Debug.Log("ボタン押下");
            this.isPushed = true;
        }
	}

    // 自分が押下されたかをチェックする
    public bool checkPushed()
    {
        // 選択オブジェクトがあれば実行中のイベントがあるのでスルー
        if (ThisGameGlobal.isSelectionObject)
            return false;

        // If isPushing is already true, this returns true without calling return2Title, so no
        // countdown starts from that path.
        if (this.isPushing)
            return true;

        if (this.isPushed)
            return true;

        if (ThisGameGlobal.isMouseSelection == false)
            return false;

        // 指定された Collider が存在しているならば
        if (ThisGameGlobal.collid2d)
        {
            if (ThisGameGlobal.collid2d.gameObject == this.gObj)
            {
                // 処理開始
                this.return2Title();
                return true;
            }
        }

        return false;
    }

    public void return2Title()
    {
        this.fadeoutCount = 61;
    }

    public void return2TitleUpdate()
    {
        switch (this.fadeoutCount)
        {
            // Sound at 60, black overlay 20 frames later, ending camera removed and title added at
            // 12, roll removed two frames later.
            case 60:
                Module_ThisGame.audioSE_Play("b_062", "SE");
                break;
            case 40:
                Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");
                break;
            case 12:
                GameObject objCamera = Module_ThisGame.getGameObjectFromName("Ending_Main Camera");
                Destroy(objCamera);
                
                // タイトルへ
                Application.LoadLevelAdditive("title");
                break;
            case 10:
                // ローリングの終了処理
                GameObject objRoll = Module_ThisGame.getGameObjectFromName("SceneEnding_Roll");
                Destroy(objRoll);
                break;
        }
    }

}
