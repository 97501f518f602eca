/*
 * Loads saved data when the world map opens. If extra stages are on, it moves the next-stage
 * building through SelectMap_GoToNextStage and hides the return-to-title button.
 */
using UnityEngine;

public class Scene_SelectMap : MonoBehaviour {
    //最初のシーン
    void Start()
    {
        // ゲームデータを読込む
        Module_ThisGame.loadData();
        // Runs after loadData so the isDisplayAddStage check sees the loaded state.
        setStagePosition();
    }

    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// パワーアップパーツ用にワールドマップ設置の建物を移動する
    /// </summary>
    public void setStagePosition()
    {
        // パワーアップ用追加ステージが表示されているかどうか
        if (ThisGameGlobal.isDisplayAddStage)
        {
            // 移動する建物の情報の取得
            SelectMap_GoToNextStage goToNextStage = Module_ThisGame.getGameObjectFromName("SelectMap_nextStage").GetComponent<SelectMap_GoToNextStage>();
            goToNextStage.setStageDisplayAddStage();

            // ゲーム終了leaveボタンをオフにする
            Module_ThisGame.getGameObjectFromName("SelectMap_returnToTitle").SetActive(!ThisGameGlobal.isDisplayAddStage);
        }
    }
}
