using UnityEngine;

/// <summary>
/// What Unity's scenes and prefabs would hold, built with the game's own components under the names
/// the scripts look up. The project holds no scenes, so the host builds them for the engine
/// stand-in.
/// </summary>
public static class Scenes
{
    // Every level and prefab the game loads, and the two ending levels a host may play.
    public static void Register()
    {
        Host.RegisterLevel("title", BuildTitle);
        Host.RegisterLevel("selectMap", BuildSelectMap);
        // The stages the selection offers: three in each of worlds 0 to 4, then 50 to 74.
        for (int stageNum = 0; stageNum <= 74; stageNum++)
        {
            int stage = stageNum;
            if (stage >= 50 || stage % 10 < 3)
                Host.RegisterLevel(StageControl.getStageSceneName(stage), () => BuildStage(stage));
        }
        // Stage 1 holds the gimmicks.
        Host.RegisterLevel("stage001", BuildGimmickStage);
        Host.RegisterLevel("u", BuildStageInterface);
        Host.RegisterLevel("u_menu", BuildMenu);
        Host.RegisterLevel("story_Stage001", BuildStory);
        Host.RegisterLevel("storyEnding", BuildStoryEnding);
        Host.RegisterLevel("ending001", () => BuildEnding<EndingScenes_Stage001>("end1_"));
        Host.RegisterLevel("ending002", () => BuildEnding<EndingScenes_Stage002>("end2_"));
        Host.RegisterPrefab("Prefabs/StageSelection", BuildStageSelection);
        Host.RegisterPrefab("Prefabs/BlackWall", BuildBlackWall);
        Host.RegisterPrefab("Prefabs/Return2TitleS", BuildDialog<RetryNoYes>);
        Host.RegisterPrefab("Prefabs/Return2StageSelectS", BuildDialog<StageSelectForNoYes>);
        Host.RegisterPrefab("Prefabs/TimeUp", BuildTimeUp);
        Host.RegisterPrefab("Prefabs/HowToPlay_Stage", () => Picture("HowToPlay", null));
        Host.RegisterPrefab("Prefabs/SceneBGObject", () => Picture("SceneBGObject", null));
        Host.RegisterPrefab("Prefabs/particle_rain", () => Part("particle_rain", null));
        Host.RegisterPrefab("Prefabs/Balloon_test", BuildBalloon);
    }

    // ---- parts ----

    public static GameObject Part(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent;
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    public static GameObject Picture(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f, float alpha = 1f)
    {
        GameObject obj = Part(name, parent, x, y, z);
        obj.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha);
        return obj;
    }

    // A picture the mouse can touch, width by height world units.
    public static GameObject Touchable(string name, Transform parent, float x, float y, float z, float width = 0.8f, float height = 0.5f)
    {
        GameObject obj = Picture(name, parent, x, y, z);
        obj.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return obj;
    }

    public static T Button<T>(string name, Transform parent, float x, float y, float z, float width = 0.8f, float height = 0.5f) where T : Component, new()
    {
        return Touchable(name, parent, x, y, z, width, height).AddComponent<T>();
    }

    // Each level has its own camera, which also reads the mouse (MainControl).
    public static GameObject Camera(string name, Transform parent)
    {
        GameObject obj = Part(name, parent, 0f, 0f, -10f);
        obj.AddComponent<MainControl>();
        obj.AddComponent<UnityEngine.Camera>().orthographicSize = 2.7f;
        obj.AddComponent<CameraUpdate>();
        return obj;
    }

    public static GameObject MessageWindow(string name, Transform parent, float x, float y)
    {
        GameObject window = Picture(name, parent, x, y, -1f);
        GameObject label = Part("MessageWindowLabel", window.transform, 0f, 0f, -0.1f);
        label.transform.localScale = new Vector3(20f, 20f, 1f);
        label.AddComponent<UILabel>().lineWidth = 360;
        label.AddComponent<AudioSource>();
        Picture("MessageWait", window.transform, 2f, -0.3f, -0.1f, 0f);
        window.AddComponent<MessageWindowControl>();
        return window;
    }

    // ---- levels ----

    public static void BuildTitle()
    {
        // The sound sources outlive the levels, so the first title makes them.
        if (GameObject.Find("SE") == null)
        {
            foreach (string source in new[] { "SE", "SE2", "SE3", "BGM" })
                Part(source, null).AddComponent<AudioSource>();
        }
        GameObject root = Part("Scene_Title", null);
        Camera("Main Camera", root.transform);
        for (int i = 1; i <= 4; i++)
            Picture("op_" + i, root.transform, 0f, 0.5f, 2f, i == 1 ? 1f : 0f);
        Picture("bg_black2", root.transform, 0f, 0f, -5f, 0f);
        MessageWindow("MessageWindow", root.transform, 0f, -1.9f);
        root.AddComponent<Opening_Update>();
    }

    // World buttons 0 to 4 on "map"; the story map (10) and worlds 5 to 9 on "map_add", one screen
    // to the right.
    public static void BuildSelectMap()
    {
        GameObject root = Part("Scene_SelectMap", null);
        Camera("Main Camera", root.transform);
        GameObject map = Part("map", root.transform);
        for (int world = 0; world < 5; world++)
            WorldButton(world, map.transform, -3f + 1.5f * world, 0.3f);
        GameObject mapAdd = Part("map_add", root.transform, 9.7f, 0f, 0f);
        int[] addedWorlds = { 10, 5, 6, 7, 8, 9 };
        for (int i = 0; i < addedWorlds.Length; i++)
            WorldButton(addedWorlds[i], mapAdd.transform, -3.5f + 1.4f * i, 0.3f);
        Button<SelectMap_GoToNextStage>("SelectMap_nextStage", root.transform, 3.58f, -1.63f, 1f);
        Button<SelectMap_ReturnToTitle>("SelectMap_returnToTitle", root.transform, -3.66f, -1.63f, 10f);
        GameObject clickControl = Part("ClickControl", root.transform, 0f, 0f, -9f);
        clickControl.AddComponent<BoxCollider2D>().size = new Vector2(20f, 12f);
        clickControl.SetActive(false);
        root.AddComponent<Scene_SelectMap>();
    }

    // sprParameters 1 to 6: the description, the flash, then the best time (minutes, colon, tens
    // and ones of the seconds).
    private static void WorldButton(int world, Transform map, float x, float y)
    {
        SelectMap_update button = Button<SelectMap_update>("world" + world, map, x, y, 10f, 1.2f, 1.2f);
        button.mapType = world;
        foreach (string part in new[] { "description", "flash", "minutes", "colon", "tens", "ones" })
            Picture("world" + world + "_" + part, button.transform, 0f, -0.8f, -0.1f);
    }

    // Stage n's level: its root, where Rumia starts, and the grid the items snap to.
    public static GameObject BuildStage(int stageNum)
    {
        GameObject root = Part(StageControl.getStageName(stageNum), null, 0f, 0f, 1f);
        Part("RumiaStartPosition", root.transform, -3.5f, -0.8f, -2f);
        Picture("Stage_ground", root.transform, 0f, -1.3f, 0f);
        for (int i = 0; i < 6; i++)
            Button<GameItemGrid>("Stage_grid" + i, root.transform, -1.5f + 0.6f * i, -0.8f, 0f, 0.6f, 0.6f);
        return root;
    }

    // The stage interface, loaded over every stage.
    public static void BuildStageInterface()
    {
        GameObject root = Part("Scene_u", null);
        Camera("Main Camera", root.transform);
        GameObject rumia = Picture("CharacterRumia", root.transform, 0f, 0f, -2f);
        rumia.AddComponent<Animator>();
        rumia.AddComponent<Rigidbody2D>();
        rumia.AddComponent<ControlRumia>();
        Picture("CharacterRumia_Duplicate", root.transform).SetActive(false);
        Picture("EffectLight4", root.transform).SetActive(false);
        Picture("Stage_BackGround", root.transform, 0f, 0f, 5f);
        Picture("Stage_stageName", root.transform, 0f, 2.2f, -1f);

        MessageWindow("Stage_systemMassageWindow", root.transform, 0f, -3.4f).AddComponent<StageMain_MenuObjects>();
        GameObject itemList = Part("ItemListGroup", root.transform, -2f, -1.9f, -3f);
        itemList.AddComponent<StageMain_MenuObjects>();
        for (int i = 0; i < 3; i++)
        {
            GameObject item = Touchable("item_" + i, itemList.transform, 0.7f * i, 0f, 0f, 0.5f, 0.5f);
            Picture("item_" + i + "_description", item.transform, 0f, 0.4f, -0.1f);
        }
        Button<StartButton>("Stage_EffectStart", root.transform, 3.8f, -2.2f, -3f);
        Picture("start_balloon", root.transform, 3.8f, -1.6f, -3f).SetActive(false);
        Button<OpenMenu>("Stage_menuIcon", root.transform, 4.2f, 2.3f, -3f);
        GameObject timer = Part("Stage_timer", root.transform, 3f, 2.3f, -3f);
        timer.AddComponent<UILabel>();
        timer.AddComponent<Timer_update>();
        GameObject treasures = Part("TresureItemList", root.transform, -4f, 2.3f, -3f);
        for (int i = 0; i < 5; i++)
            Picture("TresureItem" + i, treasures.transform, 0.4f * i, 0f, 0f);
        treasures.AddComponent<TresureItems_update>();
        root.AddComponent<StageMain>();
    }

    // The menu over the stage; it leaves the Start button uncovered.
    private static void BuildMenu()
    {
        GameObject root = Part("Scene_u_Menu", null);
        Button<CloseMenu>("menu_close", root.transform, -2f, 1.5f, -6f);
        Button<RetryButton>("retryButton", root.transform, -1f, 1.5f, -6f);
        Music("menu_bgm_on", root.transform, 0f, 0);
        Music("menu_se_on", root.transform, 1f, 1);
        Button<SettingHelp>("menu_hint", root.transform, 2f, 1.5f, -6f);
        Button<ReturnToTitleButton>("menu_title", root.transform, -1f, 0.8f, -6f);
        Button<ReturnToStageSelect>("menu_select", root.transform, 1f, 0.8f, -6f);
    }

    private static void Music(string name, Transform parent, float x, int settingType)
    {
        SettingMusic music = Button<SettingMusic>(name, parent, x, 1.5f, -6f);
        music.settingType = settingType;
        music.unselectedFileName = name;
        music.selectedFileName = name + "_select";
        music.unselectedFileName_OFF = name + "_off";
        music.selectedFileName_OFF = name + "_off_select";
    }

    // Stage 1: a magic-circle button, the circle it lights and the circle's partner up and to the
    // right, and a pipe beyond the partner, all in Rumia's way; above them a box and a creature.
    private static void BuildGimmickStage()
    {
        Transform stage = BuildStage(1).transform;
        Touchable("Stage_MagicButton_Stage_MagicCircle_A", stage, -2.5f, -0.8f, -1f);
        Gimmick("Stage_MagicCircle_A", stage, -1.5f, -0.8f);
        Picture("Stage_MagicCircle_A_Effect", stage, -1.5f, -0.8f, -1f).SetActive(false);
        Gimmick("Stage_MagicCircle_A_After", stage, 2f, 1.5f);
        Picture("Stage_MagicCircle_A_AfterEffect", stage, 2f, 1.5f, -1f).SetActive(false);
        Gimmick("Stage_Pipe1", stage, 3.5f, 1.5f);
        Picture("Stage_Pipe1_anime", stage, 3.5f, 1.5f, -1f).SetActive(false);
        Picture("Stage_Pipe1Water_Animation", stage, 3.5f, 1f, -1f).SetActive(false);
        // What Rumia's thrown box and firewood reach.
        Picture("Stage_Box1", stage, 0f, 2f, -1f);
        Gimmick("Stage_Bunapi003B1", stage, 1f, 2f);
    }

    private static void Gimmick(string name, Transform stage, float x, float y)
    {
        GameObject obj = Touchable(name, stage, x, y, -1f);
        obj.AddComponent<Animator>();
        obj.AddComponent<EventObject_update>();
    }

    // The story level: "SceneEvent" holds the six scenes after EventScene_Control, which picks one.
    private static void BuildStory()
    {
        Camera("Title_Main Camera", null);
        GameObject root = Part("SceneEvent", null);
        Picture("op_bg", root.transform, 0f, 0f, 5f);
        Picture("scene_mask1", root.transform, 0f, 0f, 4f);
        MessageWindow("MessageWindow", root.transform, 0f, -1.9f);
        Button<ScenarioScene_Skip>("SkipButton", root.transform, 4f, 2.3f, -3f);
        root.AddComponent<EventScene_Control>();
        root.AddComponent<EventScene_Stage001>();
        root.AddComponent<EventScene_Stage002>();
        root.AddComponent<EventScene_Stage003>();
        root.AddComponent<EventScene_Stage004>();
        root.AddComponent<EventScene_Stage005>();
        root.AddComponent<EventScene_Stage006>();
    }

    // The roll: its first picture "roll", five more, the window (the seventh transform) and the
    // button back to the title.
    private static GameObject BuildRoll()
    {
        GameObject roll = Part("SceneEnding_Roll", null);
        Picture("roll", roll.transform);
        for (int i = 1; i <= 5; i++)
            Picture("roll_part" + i, roll.transform);
        Picture("roll_window", roll.transform);
        roll.AddComponent<EndingRollUpdate>();
        return roll;
    }

    private static void BuildStoryEnding()
    {
        Camera("Ending_Main Camera", null);
        Button<StoryEnding_Button>("ending_button", BuildRoll().transform, 3.5f, -2f, -3f);
    }

    private static void BuildEnding<T>(string pictures) where T : EndingScene, new()
    {
        Camera("Ending_Main Camera", null);
        BuildRoll();
        GameObject stage = Part("GameScene_EndingStage", null);
        Picture("Box", stage.transform, 1f, -0.8f, 0f).AddComponent<Animator>();
        Picture("Box_Effect", stage.transform, 1f, -0.5f, -1f).SetActive(false);
        Picture(pictures + "1", stage.transform, 0f, 0.5f, -2f).SetActive(false);
        Picture(pictures + "2", stage.transform, 0f, 0.5f, -2f).SetActive(false);
        Picture("bg_black", stage.transform, 0f, 0f, -5f, 0f);
        MessageWindow("MessageWindow", stage.transform, 0f, -1.9f);
        GameObject rumia = Picture("CharacterRumia", stage.transform, -1f, -0.8f, -1f);
        rumia.AddComponent<Animator>();
        rumia.AddComponent<Rigidbody2D>();
        rumia.AddComponent<ControlRumia>();
        stage.AddComponent<T>();
    }

    // ---- prefabs ----

    // The stage selection overlay. Its root is the shade over the map; then, in this order, the
    // area title, the five stage buttons and the five thumbnails (the buttons that enter the
    // stage), as SelectStage indexes them, and the close button.
    public static GameObject BuildStageSelection()
    {
        GameObject root = Picture("StageSelection", null, 0f, 0f, 0f, 0.5f);
        root.AddComponent<BoxCollider2D>().size = new Vector2(20f, 12f);
        Picture("title", root.transform, 0f, 1.8f, -1f);
        for (int k = 0; k < 5; k++)
        {
            SelectStage_select select = Button<SelectStage_select>("select_" + (k + 1), root.transform, -2.4f + 1.2f * k, 0.62f, -8f);
            select.stageType = k + 1;
            select.localNumber = k;
        }
        // Only the first thumbnail shows, in front of the shade; the others wait behind it.
        for (int k = 0; k < 5; k++)
        {
            GameObject thumbnail = Touchable("thumbnail_" + (k + 1), root.transform, 0f, -1f, k == 0 ? -4f : 91f, 3f, 1.6f);
            thumbnail.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, k == 0 ? 1f : 0f);
            thumbnail.AddComponent<SelectStage_decision>();
        }
        Button<SelectStage_close>("close", root.transform, 3.5f, 1.8f, -8f);
        root.AddComponent<SelectStage>();
        return root;
    }

    public static GameObject BuildBlackWall()
    {
        GameObject wall = Picture("BlackWall", null, 0f, 0f, -9.5f, 0f);
        wall.AddComponent<BackGroundBlack_update>();
        return wall;
    }

    // selectNoYesType 0 answers No, 1 Yes.
    private static GameObject BuildDialog<T>() where T : ButtonCommon, new()
    {
        GameObject root = Picture("Dialog", null, 0f, 0f, -7f);
        SetType(Button<T>("no", root.transform, -1f, 0.3f, -8f), 0);
        SetType(Button<T>("yes", root.transform, 1f, 0.3f, -8f), 1);
        return root;
    }

    private static void SetType(ButtonCommon button, int type)
    {
        button.GetType().GetField("selectNoYesType").SetValue(button, type);
    }

    private static GameObject BuildTimeUp()
    {
        GameObject root = Picture("TimeUp", null, 0f, 0f, -7f);
        Button<FailedReturnToStage>("timeUp_retry", root.transform, -1f, 0.3f, -8f);
        Button<FailedReturnToTitle>("timeUp_title", root.transform, 1f, 0.3f, -8f);
        return root;
    }

    // The speech balloon icon: its own animator and its picture's.
    private static GameObject BuildBalloon()
    {
        GameObject balloon = Picture("Balloon", null);
        balloon.AddComponent<Animator>();
        Picture("Balloon_picture", balloon.transform).AddComponent<Animator>();
        balloon.AddComponent<AnimationIcon_update>();
        return balloon;
    }
}
