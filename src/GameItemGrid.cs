/*
 * Grid cell that snaps the selected object onto itself when the shared collider is this cell. Each
 * step counts itself into ThisGameGlobal.gridCount, with a large bonus on a match.
 */
using UnityEngine;

public class GameItemGrid : MonoBehaviour {
	
	private GameObject gObj;
	private SpriteRenderer spr;
	private Transform tf;
	private Vector3 pos;
	
	// Use this for initialization
	void Start ()
	{
		gObj = gameObject;
		spr = GetComponent<SpriteRenderer>();
		tf = GetComponent<Transform>();
		//四角の位置を取得
		pos = tf.position;
		// The stored position is also the snap target, so a snapped object takes z = -4 too.
		pos.z = -4f;
		tf.position = pos;
	}
	
	void FixedUpdate()
	{
		if (ThisGameGlobal.rumiaScene != (int)ThisGameGlobal.SCENE.START) {
			return;
		}
		if (ThisGameGlobal.isSelectionObject == null) {
			return;
		}
		
		if (ThisGameGlobal.collid2d) {
			
			
			// With collid2d set, every running cell adds 1 per step and the matching one adds
			// 10000 more, so three cells give 10003.
			ThisGameGlobal.gridCount++;
			
			
			//collid2dのオブジェクトが同じだった時
			if (ThisGameGlobal.collid2d.gameObject == gObj) {
				ThisGameGlobal.isSelectionObjectTransform.position = pos;
				
				//消去対象が見つかったことを示す
				ThisGameGlobal.gridCount += 10000;
			}
		}
	}
}
