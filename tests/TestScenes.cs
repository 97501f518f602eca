using UnityEngine;

/// <summary>
/// The rest of the scenes and prefabs the game loads, built as the host builds the start's
/// (Scenes): the menu, the dialogs, the time-up screen, a stage with gimmicks, the story and
/// ending levels.
/// </summary>
public static class TestScenes
{
    public static void Register()
    {
        Host.RegisterLevel("u_menu", BuildMenu);
        Host.RegisterLevel("stage030", () => Scenes.BuildStage(30));
        Host.RegisterLevel("stage001", BuildGimmickStage);
        Host.RegisterLevel("story_Stage001", BuildStory);
        Host.RegisterLevel("storyEnding", BuildStoryEnding);
        Host.RegisterLevel("ending001", () => BuildEnding<EndingScenes_Stage001>("end1_"));
        Host.RegisterLevel("ending002", () => BuildEnding<EndingScenes_Stage002>("end2_"));
        Host.RegisterLevel("window", BuildWindow);
        Host.RegisterPrefab("Prefabs/Return2TitleS", BuildDialog<RetryNoYes>);
        Host.RegisterPrefab("Prefabs/Return2StageSelectS", BuildDialog<StageSelectForNoYes>);
        Host.RegisterPrefab("Prefabs/TimeUp", BuildTimeUp);
        Host.RegisterPrefab("Prefabs/HowToPlay_Stage", () => Scenes.Picture("HowToPlay", null));
        Host.RegisterPrefab("Prefabs/SceneBGObject", () => Scenes.Picture("SceneBGObject", null));
        Host.RegisterPrefab("Prefabs/particle_rain", () => Scenes.Part("particle_rain", null));
        Host.RegisterPrefab("Prefabs/Balloon_test", BuildBalloon);
    }

    // The menu over the stage; it leaves the Start button uncovered.
    private static void BuildMenu()
    {
        GameObject root = Scenes.Part("Scene_u_Menu", null);
        Scenes.Button<CloseMenu>("menu_close", root.transform, -2f, 1.5f, -6f);
        Scenes.Button<RetryButton>("retryButton", root.transform, -1f, 1.5f, -6f);
        Music("menu_bgm_on", root.transform, 0f, 0);
        Music("menu_se_on", root.transform, 1f, 1);
        Scenes.Button<SettingHelp>("menu_hint", root.transform, 2f, 1.5f, -6f);
        Scenes.Button<ReturnToTitleButton>("menu_title", root.transform, -1f, 0.8f, -6f);
        Scenes.Button<ReturnToStageSelect>("menu_select", root.transform, 1f, 0.8f, -6f);
    }

    private static void Music(string name, Transform parent, float x, int settingType)
    {
        SettingMusic music = Scenes.Button<SettingMusic>(name, parent, x, 1.5f, -6f);
        music.settingType = settingType;
        music.unselectedFileName = name;
        music.selectedFileName = name + "_select";
        music.unselectedFileName_OFF = name + "_off";
        music.selectedFileName_OFF = name + "_off_select";
    }

    // selectNoYesType 0 answers No, 1 Yes.
    private static GameObject BuildDialog<T>() where T : ButtonCommon, new()
    {
        GameObject root = Scenes.Picture("Dialog", null, 0f, 0f, -7f);
        SetType(Scenes.Button<T>("no", root.transform, -1f, 0.3f, -8f), 0);
        SetType(Scenes.Button<T>("yes", root.transform, 1f, 0.3f, -8f), 1);
        return root;
    }

    private static void SetType(ButtonCommon button, int type)
    {
        button.GetType().GetField("selectNoYesType").SetValue(button, type);
    }

    private static GameObject BuildTimeUp()
    {
        GameObject root = Scenes.Picture("TimeUp", null, 0f, 0f, -7f);
        Scenes.Button<FailedReturnToStage>("timeUp_retry", root.transform, -1f, 0.3f, -8f);
        Scenes.Button<FailedReturnToTitle>("timeUp_title", root.transform, 1f, 0.3f, -8f);
        return root;
    }

    // Stage 1: a magic-circle button, the circle it lights and the circle's partner up and to the
    // right, and a pipe beyond the partner, all in Rumia's way; above them a box and a creature.
    private static void BuildGimmickStage()
    {
        Transform stage = Scenes.BuildStage(1).transform;
        Scenes.Touchable("Stage_MagicButton_Stage_MagicCircle_A", stage, -2.5f, -0.8f, -1f);
        Gimmick("Stage_MagicCircle_A", stage, -1.5f, -0.8f);
        Scenes.Picture("Stage_MagicCircle_A_Effect", stage, -1.5f, -0.8f, -1f).SetActive(false);
        Gimmick("Stage_MagicCircle_A_After", stage, 2f, 1.5f);
        Scenes.Picture("Stage_MagicCircle_A_AfterEffect", stage, 2f, 1.5f, -1f).SetActive(false);
        Gimmick("Stage_Pipe1", stage, 3.5f, 1.5f);
        Scenes.Picture("Stage_Pipe1_anime", stage, 3.5f, 1.5f, -1f).SetActive(false);
        Scenes.Picture("Stage_Pipe1Water_Animation", stage, 3.5f, 1f, -1f).SetActive(false);
        // What Rumia's thrown box and firewood reach.
        Scenes.Picture("Stage_Box1", stage, 0f, 2f, -1f);
        Gimmick("Stage_Bunapi003B1", stage, 1f, 2f);
    }

    private static void Gimmick(string name, Transform stage, float x, float y)
    {
        GameObject obj = Scenes.Touchable(name, stage, x, y, -1f);
        obj.AddComponent<Animator>();
        obj.AddComponent<EventObject_update>();
    }

    // The story level: "SceneEvent" holds the six scenes after EventScene_Control, which picks one.
    private static void BuildStory()
    {
        Scenes.Camera("Title_Main Camera", null);
        GameObject root = Scenes.Part("SceneEvent", null);
        Scenes.Picture("op_bg", root.transform, 0f, 0f, 5f);
        Scenes.Picture("scene_mask1", root.transform, 0f, 0f, 4f);
        Scenes.MessageWindow("MessageWindow", root.transform, 0f, -1.9f);
        Scenes.Button<ScenarioScene_Skip>("SkipButton", root.transform, 4f, 2.3f, -3f);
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
        GameObject roll = Scenes.Part("SceneEnding_Roll", null);
        Scenes.Picture("roll", roll.transform);
        for (int i = 1; i <= 5; i++)
            Scenes.Picture("roll_part" + i, roll.transform);
        Scenes.Picture("roll_window", roll.transform);
        roll.AddComponent<EndingRollUpdate>();
        return roll;
    }

    private static void BuildStoryEnding()
    {
        Scenes.Camera("Ending_Main Camera", null);
        Scenes.Button<StoryEnding_Button>("ending_button", BuildRoll().transform, 3.5f, -2f, -3f);
    }

    private static void BuildEnding<T>(string pictures) where T : EndingScene, new()
    {
        Scenes.Camera("Ending_Main Camera", null);
        BuildRoll();
        GameObject stage = Scenes.Part("GameScene_EndingStage", null);
        Scenes.Picture("Box", stage.transform, 1f, -0.8f, 0f).AddComponent<Animator>();
        Scenes.Picture("Box_Effect", stage.transform, 1f, -0.5f, -1f).SetActive(false);
        Scenes.Picture(pictures + "1", stage.transform, 0f, 0.5f, -2f).SetActive(false);
        Scenes.Picture(pictures + "2", stage.transform, 0f, 0.5f, -2f).SetActive(false);
        Scenes.Picture("bg_black", stage.transform, 0f, 0f, -5f, 0f);
        Scenes.MessageWindow("MessageWindow", stage.transform, 0f, -1.9f);
        GameObject rumia = Scenes.Picture("CharacterRumia", stage.transform, -1f, -0.8f, -1f);
        rumia.AddComponent<Animator>();
        rumia.AddComponent<Rigidbody2D>();
        rumia.AddComponent<ControlRumia>();
        stage.AddComponent<T>();
    }

    // Only a camera and a message window, for messages started by hand.
    private static void BuildWindow()
    {
        Scenes.Camera("Main Camera", null);
        Scenes.MessageWindow("MessageWindow", null, 0f, -1.9f);
    }

    // The speech balloon icon: its own animator and its picture's.
    private static GameObject BuildBalloon()
    {
        GameObject balloon = Scenes.Picture("Balloon", null);
        balloon.AddComponent<Animator>();
        Scenes.Picture("Balloon_picture", balloon.transform).AddComponent<Animator>();
        balloon.AddComponent<AnimationIcon_update>();
        return balloon;
    }
}
