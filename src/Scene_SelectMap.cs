using UnityEngine;

public class Scene_SelectMap : MonoBehaviour {
    //最初のシーン
    void Start()
    {
        // ゲームデータを読込む
        Module_ThisGame.loadData();
        // Data is loaded first because the building layout depends on the added-stage flag.
        setStagePositon();
    }

    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// パワーアップパーツ用にワールドマップ設置の建物を移動する
    /// </summary>
    public void setStagePositon()
    {
        // パワーアップ用追加ステージが表示されているかどうか
        if (ThisGameGlobal.isDisplayAddStage)
        {
            // 移動する建物の情報の取得
            SelectMap_GoToNextStage script_1 = Module_ThisGame.getGameObjectFromName("SelectMap_nextStage").GetComponent<SelectMap_GoToNextStage>();
            script_1.setStageDisplayAddStage();

            // ゲーム終了leaveボタンをオフにする
            Module_ThisGame.getGameObjectFromName("SelectMap_returnToTitle").SetActive(!ThisGameGlobal.isDisplayAddStage);
        }
    }
}
