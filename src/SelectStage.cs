/*
 * Builds the stage-select panel for the page held in ThisGameGlobal.stageSelect_stagenum. Start
 * collects the child sprite renderers, transforms and button components into fixed arrays in
 * hierarchy order. It then fills in the page title, thumbnails, button positions, the stage number
 * each decision button carries, and the cleared or locked look of each select button. Pages 0 to 4
 * use three buttons and pages 5 to 9 use five. SelectStage_select buttons later call
 * changeThumbnail and setStageClearedUnCleared, and every method indexes the arrays filled in
 * Start, so Start must have run first.
 */
using UnityEngine;

public class SelectStage : MonoBehaviour {
	/// <summary>
	/// Page index. The setters switch on it and leave their targets unchanged for values outside 0
	/// to 9, except setStageNumPosition, whose default case treats any such value as a five-button
	/// page.
	/// </summary>
	public  int stageNum = 0;
	/// <summary>
	/// Start fills these slots in hierarchy order. Besides the slots named here, the code relies on
	/// slots 2 to 6 as the five stage buttons and slots 7 to 11 as the five thumbnails, so
	/// reordering children in the prefab changes which sprite each slot drives.
	/// </summary>
	public  SpriteRenderer[]	sprs = new SpriteRenderer[17];	//	0: shadow 1: title 2: decision
	/// <summary>
	/// Uses the same roles as sprs: tfs[2] to tfs[6] are moved as button positions and tfs[7] to
	/// tfs[11] as thumbnail positions.
	/// </summary>
	public  Transform[]			tfs = new Transform[17];
	/// <summary>
	/// Decision buttons, one per stage slot. setStageNum writes the stage number each one starts,
	/// with -1 in the two unused slots on pages 0 to 4.
	/// </summary>
	public  SelectStage_decision[] std = new SelectStage_decision[5];
	/// <summary>
	/// Select buttons; setStageClearedUnCleared writes their stageCleared and localNumber.
	/// </summary>
	public  SelectStage_select[] sts = new SelectStage_select[5];
	// Use this for initialization
	void Start () {
		// Every later step in Start reads this copy. Only the branch in setStageClearedUnCleared
		// reads the global directly.
		stageNum = ThisGameGlobal.stageSelect_stagenum;
		//	スプライト
		int sprs_count = 0;
		// GetComponentsInChildren skips inactive children by default, so disabling a child shifts
		// every later index. More matches than the array length (17 here, 5 for the button arrays)
		// throw IndexOutOfRangeException.
		foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>()) {
			sprs[sprs_count] = sr;
			sprs_count ++;
		}
		//	トランスフォーム
		int tfs_count = 0;
		// GetComponentsInChildren<Transform> also returns this object's own transform, so the root
		// takes one of the slots.
		foreach (Transform tf in GetComponentsInChildren<Transform>()) {
			tfs[tfs_count] = tf;
			tfs_count ++;
		}
		//	ボタン 表示・表示切替
		int std_count = 0;
		// Both button arrays need all five entries even on three-button pages, because setStageNum
		// writes std[3] and std[4] on every page.
		foreach (SelectStage_decision img in GetComponentsInChildren<SelectStage_decision>()) {
			std[std_count] = img;
			std_count ++;
		}
		int sts_count = 0;
		foreach (SelectStage_select img in GetComponentsInChildren<SelectStage_select>()) {
			sts[sts_count] = img;
			sts_count ++;
		}
		//	ボタン 表示待機
		foreach (SelectStage_decision img in GetComponentsInChildren<SelectStage_decision>()) {
			// Each button's Update only counts waitTime down and returns, so input is ignored for
			// the first 30 frames after the panel opens.
			img.waitTime = 30;
		}
		foreach (SelectStage_close img in GetComponentsInChildren<SelectStage_close>()) {
			img.waitTime = 30;
		}
		foreach (SelectStage_select img in GetComponentsInChildren<SelectStage_select>()) {
			img.waitTime = 30;
		}

		//	スプライト 入れ替え
		setStageAreaName (stageNum);
		setThumbnailFiles (stageNum);
		setStageNumPosition (stageNum);
		//	ボタン 入れ替え
		setStageNum (stageNum);
		// Must follow setStageNum because it reads std[].stageNum; the argument 0 highlights the
		// first button.
		setStageClearedUnCleared (0);
	}

	// Update is called once per frame
	void Update () {
	}

	//	サムネイルファイルを設定
	void setThumbnailFiles(int _stageNum = 0) {
		string folderPath = "Sprites/StageSelect/";
		// Pages 0 to 4 load thumbnails 3*page+1 to 3*page+3, so page 4 loads 13 to 15. Pages 5 to
		// 9 load five thumbnails starting at 16+5*(page-5), so page 6 loads StageThumbnail_21 to
		// _25. Any other page leaves the sprites as they were.
		switch (_stageNum) {
		case 0:
			sprs[7].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_1");
			sprs[8].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_2");
			sprs[9].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_3");
			// With the sprite set to null, these two renderers draw nothing, whatever sprite the
			// prefab assigned.
			sprs[10].sprite = null;
			sprs[11].sprite = null;
			break;
		case 1:
			sprs[7].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_4");
			sprs[8].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_5");
			sprs[9].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_6");
			sprs[10].sprite = null;
			sprs[11].sprite = null;
			break;
		case 2:
			sprs[7].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_7");
			sprs[8].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_8");
			sprs[9].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_9");
			sprs[10].sprite = null;
			sprs[11].sprite = null;
			break;
		case 3:
			sprs[7].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_10");
			sprs[8].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_11");
			sprs[9].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_12");
			sprs[10].sprite = null;
			sprs[11].sprite = null;
			break;
		case 4:
			sprs[7].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_13");
			sprs[8].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_14");
			sprs[9].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_15");
			sprs[10].sprite = null;
			sprs[11].sprite = null;
			break;
		case 5:
			sprs[7].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_16");
			sprs[8].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_17");
			sprs[9].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_18");
			sprs[10].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_19");
			sprs[11].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_20");
			break;
		case 6:
			sprs[7].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_21");
			sprs[8].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_22");
			sprs[9].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_23");
			sprs[10].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_24");
			sprs[11].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_25");
			break;
		case 7:
			sprs[7].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_26");
			sprs[8].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_27");
			sprs[9].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_28");
			sprs[10].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_29");
			sprs[11].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_30");
			break;
		case 8:
			sprs[7].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_31");
			sprs[8].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_32");
			sprs[9].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_33");
			sprs[10].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_34");
			sprs[11].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_35");
			break;
		case 9:
			sprs[7].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_36");
			sprs[8].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_37");
			sprs[9].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_38");
			sprs[10].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_39");
			sprs[11].sprite = Module_ThisGame.getSpriteFromSingle (folderPath + "StageThumbnail_40");
			break;
		}
	}

	//	ステージ番号を設定
	public void setStageNum(int _stageNumSelect) {
		// Pages 0 to 4 give stage numbers page*10 to page*10+2, so page 3 gives 30, 31 and 32, and
		// slots 3 and 4 get -1. Pages 5 to 9 give five consecutive numbers from 50+5*(page-5), so
		// page 7 gives 60 to 64. Other values leave the buttons unchanged.
		switch (_stageNumSelect) {
		case 0:		//	ステージ 番号
			std[0].stageNum = 0;
			std[1].stageNum = 1;
			std[2].stageNum = 2;
			std[3].stageNum = -1;
			std[4].stageNum = -1;
			break;
		case 1:
			std[0].stageNum = 10;
			std[1].stageNum = 11;
			std[2].stageNum = 12;
			std[3].stageNum = -1;
			std[4].stageNum = -1;
			break;
		case 2:
			std[0].stageNum = 20;
			std[1].stageNum = 21;
			std[2].stageNum = 22;
			std[3].stageNum = -1;
			std[4].stageNum = -1;
			break;
		case 3:
			std[0].stageNum = 30;
			std[1].stageNum = 31;
			std[2].stageNum = 32;
			std[3].stageNum = -1;
			std[4].stageNum = -1;
			break;
		case 4:
			std[0].stageNum = 40;
			std[1].stageNum = 41;
			std[2].stageNum = 42;
			std[3].stageNum = -1;
			std[4].stageNum = -1;
			break;
		case 5:		//	追加ステージ 番号
			std[0].stageNum = 50;
			std[1].stageNum = 51;
			std[2].stageNum = 52;
			std[3].stageNum = 53;
			std[4].stageNum = 54;
			break;
		case 6:
			std[0].stageNum = 55;
			std[1].stageNum = 56;
			std[2].stageNum = 57;
			std[3].stageNum = 58;
			std[4].stageNum = 59;
			break;
		case 7:
			std[0].stageNum = 60;
			std[1].stageNum = 61;
			std[2].stageNum = 62;
			std[3].stageNum = 63;
			std[4].stageNum = 64;
			break;
		case 8:
			std[0].stageNum = 65;
			std[1].stageNum = 66;
			std[2].stageNum = 67;
			std[3].stageNum = 68;
			std[4].stageNum = 69;
			break;
		case 9:
			std[0].stageNum = 70;
			std[1].stageNum = 71;
			std[2].stageNum = 72;
			std[3].stageNum = 73;
			std[4].stageNum = 74;
			break;
		}
	}
	//	Thumbnailを入れ替える
	public void changeThumbnail(int _stageNum = 1) {
		// Shows one thumbnail: sprs[6+_stageNum] gets alpha 1 and z 5, and the other four get
		// alpha 0 and z 100. For example, 3 shows sprs[9]. The argument is 1-based, unlike
		// localNumber, and values outside 1 to 5 change nothing.
		switch (_stageNum) {
		case 1:		//	ステージ 番号
			sprs [7].color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			sprs [8].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [9].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [10].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [11].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);

			// Transform.position returns a Vector3 struct copy, so z is edited on the copy and
			// written back. sTfPos is declared in this first section but is in scope for the whole
			// switch, so the later cases reuse it and assign it before reading.
			var sTfPos = tfs [7].position;
			sTfPos.z = 5.0f;
			tfs [7].position = sTfPos;
			sTfPos = tfs [8].position;
			sTfPos.z = 100;
			tfs [8].position = sTfPos;
			sTfPos = tfs [9].position;
			sTfPos.z = 100;
			tfs [9].position = sTfPos;
			sTfPos = tfs [10].position;
			sTfPos.z = 100;
			tfs [10].position = sTfPos;
			sTfPos = tfs [11].position;
			sTfPos.z = 100;
			tfs [11].position = sTfPos;
			break;
		case 2:
			sprs [7].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [8].color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			sprs [9].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [10].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [11].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sTfPos = tfs [7].position;
			sTfPos.z = 100;
			tfs [7].position = sTfPos;
			sTfPos = tfs [8].position;
			sTfPos.z = 5.0f;
			tfs [8].position = sTfPos;
			sTfPos = tfs [9].position;
			sTfPos.z = 100;
			tfs [9].position = sTfPos;
			sTfPos = tfs [10].position;
			sTfPos.z = 100;
			tfs [10].position = sTfPos;
			sTfPos = tfs [11].position;
			sTfPos.z = 100;
			tfs [11].position = sTfPos;
			break;
		case 3:
			sprs [7].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [8].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [9].color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			sprs [10].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [11].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sTfPos = tfs [7].position;
			sTfPos.z = 100;
			tfs [7].position = sTfPos;
			sTfPos = tfs [8].position;
			sTfPos.z = 100;
			tfs [8].position = sTfPos;
			sTfPos = tfs [9].position;
			sTfPos.z = 5.0f;
			tfs [9].position = sTfPos;
			sTfPos = tfs [10].position;
			sTfPos.z = 100;
			tfs [10].position = sTfPos;
			sTfPos = tfs [11].position;
			sTfPos.z = 100;
			tfs [11].position = sTfPos;
			break;
		case 4:
			sprs [7].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [8].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [9].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [10].color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			sprs [11].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sTfPos = tfs [7].position;
			sTfPos.z = 100;
			tfs [7].position = sTfPos;
			sTfPos = tfs [8].position;
			sTfPos.z = 100;
			tfs [8].position = sTfPos;
			sTfPos = tfs [9].position;
			sTfPos.z = 100;
			tfs [9].position = sTfPos;
			sTfPos = tfs [10].position;
			sTfPos.z = 5.0f;
			tfs [10].position = sTfPos;
			sTfPos = tfs [11].position;
			sTfPos.z = 100;
			tfs [11].position = sTfPos;
			break;
		case 5:		//	追加ステージ 番号
			sprs [7].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [8].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [9].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [10].color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			sprs [11].color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			sTfPos = tfs [7].position;
			sTfPos.z = 100;
			tfs [7].position = sTfPos;
			sTfPos = tfs [8].position;
			sTfPos.z = 100;
			tfs [8].position = sTfPos;
			sTfPos = tfs [9].position;
			sTfPos.z = 100;
			tfs [9].position = sTfPos;
			sTfPos = tfs [10].position;
			sTfPos.z = 100;
			tfs [10].position = sTfPos;
			sTfPos = tfs [11].position;
			sTfPos.z = 5.0f;
			tfs [11].position = sTfPos;
			break;
		}
	}

	//	クリアステージ一覧
	public void setStageClearedUnCleared(int _SelectedStageNum = 0) {
		// Redraws every stage button of the page. A button gets 2 when checkStageCleared is true
		// for its own stage, 1 when that is false but true for the stage before it, and 0
		// otherwise. The button at _SelectedStageNum then gets its highlighted sprite, and because
		// every button is redrawn first, each call clears the previous highlight.
		int currentStageNum;
		int arrayNum;
		// Sprite names in two sheets: stage_btn1 for regular pages and stage_btn3 for extra pages.
		// Each button has a normal and a highlighted image, each button after the first also has a
		// locked image, and states 2 and 1 share the normal image.
		string spriteFolderPath = "Sprites/StageSelect/stage_btn1";
		string spriteName_current0 = "stage_btn1_6";
		string spriteName_0 = "stage_btn1_0";
		string spriteName_current1 = "stage_btn1_7";
		string spriteName_1 = "stage_btn1_1";
		string spriteName_current2 = "stage_btn1_8";
		string spriteName_2 = "stage_btn1_2";
		string spriteName_3 = "stage_btn1_3";
		string spriteName_4 = "stage_btn1_4";
		string spriteName_5 = "stage_btn1_5";
		string spriteFolderPath_e = "Sprites/StageSelect/stage_btn3";
		string spriteName_current0_e = "stage_btn3_10";
		string spriteName_current1_e = "stage_btn3_11";
		string spriteName_current2_e = "stage_btn3_12";
		string spriteName_current3_e = "stage_btn3_13";
		string spriteName_current4_e = "stage_btn3_14";
		string spriteName_0_e = "stage_btn3_0";
		string spriteName_1_e = "stage_btn3_1";
		string spriteName_2_e = "stage_btn3_2";
		string spriteName_3_e = "stage_btn3_3";
		string spriteName_4_e = "stage_btn3_4";
		string spriteName_5_e = "stage_btn3_5";
		string spriteName_6_e = "stage_btn3_6";
		string spriteName_7_e = "stage_btn3_7";
		string spriteName_8_e = "stage_btn3_8";
		string spriteName_9_e = "stage_btn3_9";

		// Start copied this global into the stageNum field, so the branch agrees with the page
		// unless the global changes later.
		if (ThisGameGlobal.stageSelect_stagenum < 5) {
			// arrayNum is offset so that 3+arrayNum is the button's sprite slot and 1+arrayNum its
			// select button; -1 gives sprs[2] and sts[0].
			arrayNum = -1;
			currentStageNum = std [0].stageNum;		//	選択ボタンの数 スプライトの配列seed
			sts [0].localNumber = 0;
			if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
				sts [0].stageCleared = 2;
				// The first button uses the same sprite in both branches and never gets 0, so
				// SelectStage_select, which ignores presses when stageCleared is 0, always accepts
				// it.
				sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath, spriteName_0);
			} else {
				sts [0].stageCleared = 1;
				sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath, spriteName_0);
			}
			arrayNum = 0;
			currentStageNum = std [1 + arrayNum].stageNum;
			if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
				sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath, spriteName_1);
				sts [1 + arrayNum].stageCleared = 2;
			} else {
				// Falls back to the previous stage. On page 2, if stage 21 fails checkStageCleared
				// but 20 passes, the second button gets 1 and the normal sprite; if both fail, it
				// gets 0 and the locked spriteName_4.
				currentStageNum = std [0 + arrayNum].stageNum;
				if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath, spriteName_1);
					sts [1 + arrayNum].stageCleared = 1;
				} else {
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath, spriteName_4);
					sts [1 + arrayNum].stageCleared = 0;
				}
			}
			arrayNum = 1;
			currentStageNum = std [1 + arrayNum].stageNum;
			if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
				sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath, spriteName_2);
				sts [1 + arrayNum].stageCleared = 2;
			} else {
				currentStageNum = std [0 + arrayNum].stageNum;
				if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath, spriteName_2);
					sts [1 + arrayNum].stageCleared = 1;
				} else {
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath, spriteName_5);
					sts [1 + arrayNum].stageCleared = 0;
				}
			}
			// The highlight overwrites the sprite chosen above. Values 3 and 4 have no button on
			// these pages and leave every button unhighlighted.
			switch (_SelectedStageNum) {
			case 0:
				sprs [2].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath, spriteName_current0);
				break;
			case 1:
				sprs [3].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath, spriteName_current1);
				break;
			case 2:
				sprs [4].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath, spriteName_current2);
				break;
			case 3:
			case 4:
				break;
			}
		
		} else {	//	追加ステージ 番号
			// Logs the page's five stage numbers, for example "60 : 61 : 62 : 63 : 64" on page 7.
			Debug.Log("追加ステージ" + std [0].stageNum + " : "
				+ std [1].stageNum + " : "
				+ std [2].stageNum + " : "
				+ std [3].stageNum + " : "
				+ std [4].stageNum +"");
			arrayNum = -1;
			currentStageNum = std [0].stageNum;		//	選択ボタンの数 スプライトの配列seed
			// Each select button receives its slot index 0 to 4 as localNumber, which it passes
			// back here as _SelectedStageNum when pressed.
			sts [0].localNumber = 0;
			if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
				sts [1 + arrayNum].stageCleared = 2;
				sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_0_e);
			} else {
				sts [1 + arrayNum].stageCleared = 1;
				sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_0_e);
			}
			arrayNum = 0;
			currentStageNum = std [1].stageNum;
			sts [1].localNumber = 1;
			if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
				sts [1 + arrayNum].stageCleared = 2;
				sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_1_e);
			} else {
				// Same rule as on regular pages: button n unlocks when stage n or stage n-1 of
				// this page passes checkStageCleared, and a locked button uses stage_btn3_6 to _9.
				currentStageNum = std [0].stageNum;
				if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
					sts [1 + arrayNum].stageCleared = 1;
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_1_e);
				} else {
					sts [1 + arrayNum].stageCleared = 0;
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_6_e);
				}
			}
			arrayNum = 1;
			currentStageNum = std [2].stageNum;
			sts [2].localNumber = 2;
			if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
				sts [1 + arrayNum].stageCleared = 2;
				sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_2_e);
			} else {
				currentStageNum = std [1].stageNum;
				if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
					sts [1 + arrayNum].stageCleared = 1;
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_2_e);
				} else {
					sts [1 + arrayNum].stageCleared = 0;
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_7_e);
				}
			}
			arrayNum = 2;
			currentStageNum = std [3].stageNum;
			sts [3].localNumber = 3;
			if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
				sts [1 + arrayNum].stageCleared = 2;
				sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_3_e);
			} else {
				currentStageNum = std [2].stageNum;
				if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
					sts [1 + arrayNum].stageCleared = 1;
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_3_e);
				} else {
					sts [1 + arrayNum].stageCleared = 0;
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_8_e);
				}
			}
			arrayNum = 3;
			currentStageNum = std [4].stageNum;
			sts [4].localNumber = 4;
			if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
				sts [1 + arrayNum].stageCleared = 2;
				sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_4_e);
			} else {
				currentStageNum = std [3].stageNum;
				if (Module_ThisGame.checkStageCleared (currentStageNum) == true) {
					sts [1 + arrayNum].stageCleared = 1;
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_4_e);
				} else {
					sts [1 + arrayNum].stageCleared = 0;
					sprs [3 + arrayNum].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_9_e);
				}
			}

			// All five slots have a highlighted sprite here, stage_btn3_10 to _14.
			switch (_SelectedStageNum) {
			case 0:
				sprs [2].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_current0_e);
				break;
			case 1:
				sprs [3].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_current1_e);
				break;
			case 2:
				sprs [4].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_current2_e);
				break;
			case 3:
				sprs [5].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_current3_e);
				break;
			case 4:
				sprs [6].sprite = Module_ThisGame.getSpriteFromMultiple (spriteFolderPath_e, spriteName_current4_e);
				break;
			}
		}
	}

	//	ステージ 界の名前を変更
	void setStageAreaName(int _stageNum = 0) {
		// Pages 0 to 9 put title images stage_txt01 to stage_txt10 (page plus one) into sprs[1].
		// Any other page leaves the title unchanged.
		switch (_stageNum) {
		case 0:
			sprs [1].sprite = Module_ThisGame.getSpriteFromSingle ("Sprites/StageSelect/stage_txt01");
			break;
		case 1:
			sprs [1].sprite = Module_ThisGame.getSpriteFromSingle ("Sprites/StageSelect/stage_txt02");
			break;
		case 2:
			sprs [1].sprite = Module_ThisGame.getSpriteFromSingle ("Sprites/StageSelect/stage_txt03");
			break;
		case 3:
			sprs [1].sprite = Module_ThisGame.getSpriteFromSingle ("Sprites/StageSelect/stage_txt04");
			break;
		case 4:
			sprs [1].sprite = Module_ThisGame.getSpriteFromSingle ("Sprites/StageSelect/stage_txt05");
			break;
		case 5:
			sprs [1].sprite = Module_ThisGame.getSpriteFromSingle ("Sprites/StageSelect/stage_txt06");
			break;
		case 6:
			sprs [1].sprite = Module_ThisGame.getSpriteFromSingle ("Sprites/StageSelect/stage_txt07");
			break;
		case 7:
			sprs [1].sprite = Module_ThisGame.getSpriteFromSingle ("Sprites/StageSelect/stage_txt08");
			break;
		case 8:
			sprs [1].sprite = Module_ThisGame.getSpriteFromSingle ("Sprites/StageSelect/stage_txt09");
			break;
		case 9:
			sprs [1].sprite = Module_ThisGame.getSpriteFromSingle ("Sprites/StageSelect/stage_txt10");
			break;
		}
	}
	//	ステージ番号の表示位置
	void setStageNumPosition(int _stageNum = 0) {
		// Pages 0 to 4 keep the first three button positions and move the fourth and fifth buttons
		// away. Page 5 and every other value, including negatives and values above 9, fall to the
		// five-button layout.
		switch (_stageNum) {
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
			for (int k = 0; k < 3; k++) {
				//	[2]:1, [3]:2, [4]:3
				var indiPos = tfs [2 + k].position;
				tfs [2 + k].position = indiPos;
			}
			// tfs[5] and tfs[6] are the fourth and fifth buttons, which have no stage on
			// three-button pages.
			Vector3 parkedPosition = new Vector3(-10.0f, 0, 0);
			tfs [5].position = parkedPosition;
			tfs [6].position = parkedPosition;
			break;
		case 5:		// 追加ステージ
		default:
			// Places button k at x = -2.5 + 1.18k, y 0.62, z 1, giving x values -2.5, -1.32,
			// -0.14, 1.04 and 2.22.
			for (int k = 0; k < 5; k++) {
				//	[2]:1, [3]:2, [4]:3, [5]:4, [6]:5
				var indiPos = new Vector3(-2.5f + 1.18f * k, 0.62f, 1);
				tfs [2 + k].position = indiPos;
			}
			break;
		}
	}
}
