/*
 * Shows the current stage's title by swapping the sprite on a named renderer in the scene. The
 * stage number picks one slice of a title sprite sheet, and that slice is assigned to the
 * renderer.
 */
using UnityEngine;

public class StageNameControl : MonoBehaviour {
    //	ステージの名前設定
	public static void setStageNameControl (int _stageNum) {
		SpriteRenderer _stageName;
		
		string	_stageNameStr = string.Empty;
		
		// The renderer is found by object name on every call, so renaming the object breaks this
		// lookup.
		_stageName = Module_ThisGame.getSpriteRendererFromName("Stage_stageName");
		
		/*    スプライトの変更      */
		switch(_stageNum) {
		    case 0: _stageNameStr = "ステージタイトル220x50_0"; break;
    		case 1: _stageNameStr = "ステージタイトル220x50_1"; break;
    		case 2: _stageNameStr = "ステージタイトル220x50_2"; break;
    		case 10: _stageNameStr = "ステージタイトル220x50_5"; break;
    		case 11: _stageNameStr = "ステージタイトル220x50_6"; break;
    		case 12: _stageNameStr = "ステージタイトル220x50_7"; break;
    		case 20: _stageNameStr = "ステージタイトル220x50_10"; break;
    		case 21: _stageNameStr = "ステージタイトル220x50_11"; break;
    		case 22: _stageNameStr = "ステージタイトル220x50_12"; break;
    		case 30: _stageNameStr = "ステージタイトル220x50_15"; break;
    		case 31: _stageNameStr = "ステージタイトル220x50_16"; break;
    		case 32: _stageNameStr = "ステージタイトル220x50_17"; break;
    		case 40: _stageNameStr = "ステージタイトル220x50_20"; break;
    		case 41: _stageNameStr = "ステージタイトル220x50_21"; break;
    		case 42: _stageNameStr = "ステージタイトル220x50_22"; break;
		}
		
		//	スプライトの変更
		_stageName.sprite = Module_ThisGame.getSpriteFromMultiple("Sprites/Stage/ステージタイトル220x50", _stageNameStr);
	}
}
