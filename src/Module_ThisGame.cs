using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The game's shared calls: object lookups, sprites, messages, sound, prefabs, save data and
/// progress.
/// </summary>
public static class Module_ThisGame
{
	// -----------------
	// オブジェクト検索
	// -----------------

	/// <summary>
	/// The first object of the loaded scenes with that name, hidden ones included, or null.
	/// </summary>
	public static GameObject getGameObjectFromName(string _name)
	{
		foreach (GameObject obj in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
		{
			if (obj.name == _name)
				return obj;
		}
		return null;
	}

	public static SpriteRenderer getSpriteRendererFromName(string _name)
	{
		return getGameObjectFromName(_name).GetComponent<SpriteRenderer>();
	}

	public static Transform getTransformFromName(string _name)
	{
		return getGameObjectFromName(_name).transform;
	}

	/// <summary>
	/// Moves the object in x and y; z stays.
	/// </summary>
	public static void setTransformFromName(string _name, Vector2 _pos)
	{
		Transform tf = getTransformFromName(_name);
		tf.position = new Vector3(_pos.x, _pos.y, tf.position.z);
	}

	public static void setColorFromObjectName(string _name, Color _color)
	{
		getSpriteRendererFromName(_name).color = _color;
	}

	// -----------------
	// スプライト
	// -----------------
	public static Sprite getSpriteFromSingle(string _path)
	{
		return Resources.Load<Sprite>(_path);
	}

	/// <summary>
	/// The piece of that name in the sprite sheet at _path, or null.
	/// </summary>
	public static Sprite getSpriteFromMultiple(string _path, string _name)
	{
		foreach (Sprite sp in Resources.LoadAll<Sprite>(_path))
		{
			if (sp.name == _name)
				return sp;
		}
		return null;
	}

	/// <summary>
	/// 文字数分待機: the fixed ticks a text needs, _ticksPerChar for each character.
	/// </summary>
	public static int calcDisplayTime(string _text, int _ticksPerChar = 2)
	{
		return _text.Length * _ticksPerChar;
	}

	// -----------------
	// メッセージ
	// -----------------
	public static void startPowerMessage(string _text, int _charsPerSecond, string _label)
	{
		startMessage(_text, _charsPerSecond, _label, false, false);
	}

	public static void startPowerMessageMuteSE(string _text, int _charsPerSecond, string _label)
	{
		startMessage(_text, _charsPerSecond, _label, true, false);
	}

	/// <summary>
	/// For the opening and the story scenes: the player clicks the message away, so the wait icon
	/// shows once it is typed.
	/// </summary>
	public static void startPowerMessageForOpening(string _text, int fontSize = 40, string _label = "MessageWindowLabel")
	{
		startMessage(_text, fontSize, _label, false, true);
	}

	/// <summary>
	/// Clears the label and types _text into it with a fresh Orig_TypeWriterEffect, which reads the
	/// globals set here on its first tick.
	/// </summary>
	private static void startMessage(string _text, int _charsPerSecond, string _label, bool _muteSE, bool _waitForClick)
	{
		ThisGameGlobal.mOrigTypeWriterEffectMsg = _text;
		ThisGameGlobal.charsPerSecond = _charsPerSecond;
		ThisGameGlobal.muteMessageSE = _muteSE;
		ThisGameGlobal.isMessageWaiting = _waitForClick;
		if (MessageWindowControl.spr)
			MessageWindowControl.displayMessageWait(false);

		GameObject labelObj = getGameObjectFromName(_label);
		labelObj.GetComponent<UILabel>().text = string.Empty;
		Orig_TypeWriterEffect typing = labelObj.GetComponent<Orig_TypeWriterEffect>();
		if (typing)
			Object.DestroyImmediate(typing);
		labelObj.AddComponent<Orig_TypeWriterEffect>();
	}

	// -----------------
	// サウンド
	// -----------------
	public static void audioSE_Play(string _se, string _sourceName)
	{
		if (ThisGameGlobal.isSEOFF)
			return;
		getGameObjectFromName(_sourceName).GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("Sounds/" + _se));
	}

	/// <summary>
	/// The typing tick, on the message window's own source.
	/// </summary>
	public static void audioSE_PlayForMessageSE(string _se)
	{
		audioSE_Play(_se, "MessageWindowLabel");
	}

	/// <summary>
	/// Switches the background music; "none" in any case, or an empty name, stops it.
	/// </summary>
	public static void audioBGM_Play(string _name, float _volume = 0.3f)
	{
		AudioSource bgm = getBGMSource();
		if (string.IsNullOrEmpty(_name) || _name.ToLower() == "none")
		{
			bgm.Stop();
			return;
		}
		bgm.clip = Resources.Load<AudioClip>("Sounds/" + _name);
		bgm.volume = ThisGameGlobal.isBGMOFF ? 0f : _volume;
		bgm.loop = true;
		bgm.Play();
	}

	public static void setBGMVolume(float _volume)
	{
		getBGMSource().volume = _volume;
	}

	/// <summary>
	/// Mutes or unmutes every sound source but the music.
	/// </summary>
	public static void setSEVolume(bool _mute)
	{
		foreach (AudioSource source in Resources.FindObjectsOfTypeAll(typeof(AudioSource)))
		{
			if (source.name != "BGM")
				source.mute = _mute;
		}
	}

	private static AudioSource getBGMSource()
	{
		return getGameObjectFromName("BGM").GetComponent<AudioSource>();
	}

	// -----------------
	// プレハブ
	// -----------------

	/// <summary>
	/// The black wall that fades in and out and then removes itself (BackGroundBlack_update).
	/// </summary>
	public static void createFadeInOutBG(string _path)
	{
		Object.Instantiate(Resources.Load(_path));
	}

	public static void createFadeInOutBGForStageSelect(string _path = "Prefabs/BlackWall")
	{
		createFadeInOutBG(_path);
	}

	// Both dialogs go by "Return2TitleS", the name RetryNoYes and StageSelectForNoYes remove.
	public static void createSelectReturnToTitle(string _path)
	{
		createPrefabs(Vector3.zero, _path, "Return2TitleS");
	}

	public static void createSelectReturnToStageSelect(string _path)
	{
		createPrefabs(Vector3.zero, _path, "Return2TitleS");
	}

	public static void createDisplayHowToPlay(string _path)
	{
		Object.Instantiate(Resources.Load(_path));
	}

	public static GameObject createPrefabs(Vector3 _pos, string _path, string _name)
	{
		GameObject obj = (GameObject)Object.Instantiate(Resources.Load(_path), _pos, Quaternion.identity);
		obj.name = _name;
		return obj;
	}

	public static void createAnimationIcon(Vector3 _pos, string _path, string _name, int _iconType)
	{
		createPrefabs(_pos, _path, _name).GetComponent<AnimationIcon_update>().iconType = _iconType;
	}

	/// <summary>
	/// A story backdrop piece showing _sprite, drawn at _order. Nothing in the game shows what the
	/// callers' fourth number (10, 20, 110, 200 ...) sets, so it is not read.
	/// </summary>
	public static void createScenarioBGObject(Vector3 _pos, string _name, string _sprite, int _number, int _order, Vector3? _scale = null, string _prefab = "Prefabs/SceneBGObject")
	{
		GameObject obj = createPrefabs(_pos, _prefab, _name);
		obj.transform.localScale = _scale ?? Vector3.one;
		SpriteRenderer spr = obj.GetComponent<SpriteRenderer>();
		spr.sprite = getSpriteFromSingle(_sprite);
		spr.sortingOrder = _order;
		putInStoryScene(obj);
	}

	/// <summary>
	/// A story character, set up from its objectType and direction, ready for GetComponent.
	/// </summary>
	public static void createScenarioEventCharacter(Vector3 _pos, Vector3 _scale, string _name, int _objectType, int _direction)
	{
		GameObject obj = new GameObject(_name);
		obj.transform.position = _pos;
		obj.transform.localScale = _scale;
		obj.AddComponent<SpriteRenderer>();
		obj.AddComponent<Animator>();
		EventScene_Character character = obj.AddComponent<EventScene_Character>();
		character.objectType = _objectType;
		character.direction = _direction;
		character.setCharacterFromObjectType();
		putInStoryScene(obj);
	}

	/// <summary>
	/// What a story scene makes goes under its "SceneEvent", where the level has one, so that the
	/// scene's end removes it; its place in the world stays.
	/// </summary>
	private static void putInStoryScene(GameObject _obj)
	{
		GameObject sceneEvent = getGameObjectFromName("SceneEvent");
		if (sceneEvent)
			_obj.transform.parent = sceneEvent.transform;
	}

	// -----------------
	// セーブデータ
	// -----------------

	/// <summary>
	/// 0 keeps the progress, 1 the settings. Stage clears and the worlds' first showings are kept
	/// in PlayerPrefs as they happen (a first showing is written at once), and are written with
	/// the rest.
	/// </summary>
	public static void saveData(int _type)
	{
		if (_type == 0)
		{
			for (int i = 0; i < ThisGameGlobal.isGetTresureItems.Length; i++)
				setFlag("isGetTresureItems" + i, ThisGameGlobal.isGetTresureItems[i]);
			setFlag("isAddStage_0StageOpeningEnd", ThisGameGlobal.isAddStage_0StageOpeningEnd);
			setFlag("isDisplayAddStage", ThisGameGlobal.isDisplayAddStage);
			PlayerPrefs.SetInt("isBestTime_001", ThisGameGlobal.isBestTime_001);
			PlayerPrefs.SetInt("isBestTime_002", ThisGameGlobal.isBestTime_002);
			PlayerPrefs.SetInt("isBestTime_003", ThisGameGlobal.isBestTime_003);
			PlayerPrefs.SetInt("isBestTime_004", ThisGameGlobal.isBestTime_004);
			PlayerPrefs.SetInt("isBestTime_005", ThisGameGlobal.isBestTime_005);
		}
		else if (_type == 1)
		{
			setFlag("isBGMOFF", ThisGameGlobal.isBGMOFF);
			setFlag("isSEOFF", ThisGameGlobal.isSEOFF);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// 0 reads the progress too; the settings are read for either type, so the title's load puts
	/// them in force from the start of a run.
	/// </summary>
	public static void loadData(int _type = 0)
	{
		if (_type == 0)
		{
			for (int i = 0; i < ThisGameGlobal.isGetTresureItems.Length; i++)
				ThisGameGlobal.isGetTresureItems[i] = getFlag("isGetTresureItems" + i);
			ThisGameGlobal.isAddStage_0StageOpeningEnd = getFlag("isAddStage_0StageOpeningEnd");
			ThisGameGlobal.isDisplayAddStage = getFlag("isDisplayAddStage");
			ThisGameGlobal.isBestTime_001 = PlayerPrefs.GetInt("isBestTime_001");
			ThisGameGlobal.isBestTime_002 = PlayerPrefs.GetInt("isBestTime_002");
			ThisGameGlobal.isBestTime_003 = PlayerPrefs.GetInt("isBestTime_003");
			ThisGameGlobal.isBestTime_004 = PlayerPrefs.GetInt("isBestTime_004");
			ThisGameGlobal.isBestTime_005 = PlayerPrefs.GetInt("isBestTime_005");
		}
		ThisGameGlobal.isBGMOFF = getFlag("isBGMOFF");
		ThisGameGlobal.isSEOFF = getFlag("isSEOFF");
	}

	private static void setFlag(string _key, bool _value)
	{
		PlayerPrefs.SetInt(_key, _value ? 1 : 0);
	}

	private static bool getFlag(string _key)
	{
		return PlayerPrefs.GetInt(_key) == 1;
	}

	// -----------------
	// 進行状況
	// -----------------
	public static bool checkStageCleared(int _stageNum)
	{
		return getFlag("isStageCleared_" + _stageNum);
	}

	/// <summary>
	/// Worlds 0 to 9 once all their stages are cleared (world w below 5 holds 10w to 10w+2, from 5
	/// it holds 5w+25 to 5w+29); world 10, the story map, once its story has been seen.
	/// </summary>
	public static bool isWorldCleared(int _world)
	{
		if (_world == 10)
			return ThisGameGlobal.isAddStage_0StageOpeningEnd;
		int firstStage = _world < 5 ? _world * 10 : _world * 5 + 25;
		int stageCount = _world < 5 ? 3 : 5;
		for (int stage = firstStage; stage < firstStage + stageCount; stage++)
		{
			if (!checkStageCleared(stage))
				return false;
		}
		return true;
	}

	/// <summary>
	/// Every gem gathered unlocks the added stages.
	/// </summary>
	public static bool isEnableAdditionalStage()
	{
		foreach (bool hasItem in ThisGameGlobal.isGetTresureItems)
		{
			if (!hasItem)
				return false;
		}
		return true;
	}

	/// <summary>
	/// World 0 always; the story map (10) once the added stages are enabled; world 5 once the story
	/// map is cleared; any other once the world before it is cleared.
	/// </summary>
	public static bool isWorldVisible(int _world)
	{
		switch (_world)
		{
			case 0:
				return true;
			case 10:
				return isEnableAdditionalStage();
			case 5:
				return isWorldCleared(10);
			default:
				return isWorldCleared(_world - 1);
		}
	}

	/// <summary>
	/// Whether the world's first-show fade-in has played.
	/// </summary>
	public static bool checkWorldNewDisplay(int _world)
	{
		return getFlag("isWorldNewDisplay_" + _world);
	}

	public static void setWorldNewDisplay(int _world)
	{
		setFlag("isWorldNewDisplay_" + _world, true);
		PlayerPrefs.Save();
	}

	// -----------------
	// 画面遷移
	// -----------------
	/// <summary>
	/// The stage, its interface and the dialog that asked give way to the title.
	/// </summary>
	public static void return2Title()
	{
		deleteStage();
		destroyFromName("Return2TitleS");
		Application.LoadLevelAdditive("title");
	}

	/// <summary>
	/// Removes the current stage and the stage interface; where there is none, nothing happens.
	/// </summary>
	public static void deleteStage()
	{
		destroyFromName(StageControl.getStageName(ThisGameGlobal.rumiaStageNum));
		destroyFromName("Scene_u");
	}

	private static void destroyFromName(string _name)
	{
		GameObject obj = getGameObjectFromName(_name);
		if (obj)
			Object.Destroy(obj);
	}

	public static void deleteAds()
	{
		Advertisement.Banner.Hide();
	}
}
