/*
 * Static handlers driven by scene object names, each fetched through
 * Module_ThisGame.getGameObjectFromName and its suffixed variants "_Effect", "_After",
 * "_AfterEffect", "_anime" and "Water_Animation". A magic circle button lights the circle and its
 * "_After" partner and shows both effects. A later circle contact moves the given transform to the
 * "_AfterEffect" position and hides the source "_Effect". Other handlers move a thrown box off to
 * a fixed point, start a walk on one object for two specific thrown names, and switch a pipe to
 * type 7 while showing its animation objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameEvents : MonoBehaviour {

	private static Dictionary<string, int> ad;
	
	public static void doButtons(string _objectName) {
		//文字列から「_Button」を削除する
		// The name is read as a 17-character prefix, one separator character, then the circle name
		// from index 18, so a name shorter than 18 characters throws.
		string circleObjectName = _objectName.Substring(18,_objectName.Length-18);
		// For a 25-character name, Substring(18, 7) passes on its last 7 characters as the circle
		// name.
		doExecuteMagicCircleButton(circleObjectName);
	}
	
	public static void doExecuteMagicCircleButton(string _circleObject) {
		GameObject circleObj = Module_ThisGame.getGameObjectFromName(_circleObject);
		EventObject_update eventObj = circleObj.GetComponent<EventObject_update>();
		// Only the source circle gets its contact flag set; the "_After" circle below only gets
		// the lit sprite and its effect.
		eventObj.isContactEnable = 1;
		//魔方陣に光を付ける
		SpriteRenderer renderer = circleObj.GetComponent<SpriteRenderer>();
		renderer.sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Stage/魔方陣on");
		//エフェクト表示
		GameObject obj = Module_ThisGame.getGameObjectFromName(_circleObject + "_Effect");
		obj.SetActive(true);
		
		//移動先魔方陣の光を付ける
		circleObj = Module_ThisGame.getGameObjectFromName(_circleObject + "_After");
		eventObj = circleObj.GetComponent<EventObject_update>();
		//魔方陣に光を付ける
		renderer = circleObj.GetComponent<SpriteRenderer>();
		renderer.sprite = Module_ThisGame.getSpriteFromSingle("Sprites/Stage/魔方陣on");
		//エフェクト表示
		obj = Module_ThisGame.getGameObjectFromName(_circleObject + "_AfterEffect");
		obj.SetActive(true);
	}
	
	public static void doFireToBox(string _objectName) {
		/**************************************
		Rumiaが投げた木箱の状態を操作する
		_objectName : Rumiaが投げた木箱のオブジェクト名
		**************************************/
		GameObject itemBoxGObj = Module_ThisGame.getGameObjectFromName(_objectName);
		//位置を移動
		Transform tf = itemBoxGObj.GetComponent<Transform>();
		// Assigning a Vector2 to position also sets z to 0, so the box ends up at (10, -10, 0).
		tf.position = new Vector2(10f,-10f);
	}
	
	public static void doFireToMaki(string _objectName) {
		/**************************************
		Rumiaが投げた骸の状態を操作する
		_objectName : Rumiaが投げた骸のオブジェクト名
		**************************************/
		switch (_objectName) {
			// Only these two exact names trigger anything; every other name reaches default and
			// changes nothing.
			case "Stage_Maki_Stage3_B001" :
				doExecuteFireToMaki_Stage003B_001();
				break;
			case "Stage_Maki_Stage5_C001" :
				doExecuteFireToMaki_Stage005C_001();
				break;
			default :
				break;
		}
	}
	
	public static void doExecuteFireToMaki_Stage003B_001() {
		string objName = "Stage_Bunapi003B1";
		GameObject obj = Module_ThisGame.getGameObjectFromName(objName);
		EventObject_update eventObj = obj.GetComponent<EventObject_update>();
		//アニメ変更
		eventObj.setAnimation("isWalk");
		//イベントオブジェクトに 引数で指定した方法で移動するメソッド実行
		eventObj.moveEventObject(new Vector2(-0.55f,0f),1);
	}
	
	
	/// <summary>
	/// Same as the Stage3 case but with a step of -1.1 on x, twice the -0.55 used there.
	/// </summary>
	public static void doExecuteFireToMaki_Stage005C_001() {
		string objName = "Stage_Bunapi005C1";
		GameObject obj = Module_ThisGame.getGameObjectFromName(objName);
		EventObject_update eventObj = obj.GetComponent<EventObject_update>();
		//アニメ変更
		eventObj.setAnimation("isWalk");
		//イベントオブジェクトに 引数で指定した方法で移動するメソッド実行
		eventObj.moveEventObject(new Vector2(-1.1f,0f),1);
	}
	
	public static void doAttackToPipe(string _objectName) {
		/**************************************
		_objectName : 水道管
		**************************************/
		GameObject pipeObj = Module_ThisGame.getGameObjectFromName(_objectName);
		EventObject_update eventObj = pipeObj.GetComponent<EventObject_update>();
		
		Debug.Log(_objectName + "： に接触しました");
		GameObject obj = Module_ThisGame.getGameObjectFromName(_objectName + "_anime");
		obj.SetActive(true);
		// This suffix is appended with no underscore, so a pipe named "X" looks up
		// "XWater_Animation".
		GameObject animeEffectToPipe = Module_ThisGame.getGameObjectFromName(_objectName + "Water_Animation");
		animeEffectToPipe.SetActive(true);
		//タイプ変更
		eventObj.objectType = 7;
	}
	public static void doCircles(string _objectName, Transform _tf) {
		doExecuteCircle(_objectName, _tf);
	}
	public static void doExecuteCircle(string _objectName, Transform _tf){
		/**************************************
		Rumiaのゲームオブジェクトが魔方陣に触れたら、Rumiaのtransformを魔方陣にて指定した場所に移す
		_tf			: Rumiaのtransform
		_objectName : 接触したオブジェクト名
		**************************************/
		GameObject obj = Module_ThisGame.getGameObjectFromName(string.Concat(_objectName ,"_AfterEffect"));
		// Copying through a Vector2 drops z, so the target transform ends up at the marker's x and
		// y with z set to 0.
		Transform tf = obj.GetComponent<Transform>();
		Vector2 tmpPosi = tf.position;
		_tf.position = tmpPosi;
		//エフェクト非表示
		obj = Module_ThisGame.getGameObjectFromName(_objectName + "_Effect");
		// This hides the "_Effect" that doExecuteMagicCircleButton turned on, while "_AfterEffect"
		// stays visible.
		obj.SetActive(false);
	}
}
