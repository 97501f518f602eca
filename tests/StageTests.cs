/*
 * Drives the stage scene through the test host and checks what each step leaves behind: entry,
 * item placement, start, the menu and its settings, retry, the confirm dialogs, time-up and the
 * gimmicks. Each test enters a stage through the shared base class, advances time in frames and
 * clicks objects by name. It then reads positions, sprite names, alpha values, the game's static
 * globals, the recorded sounds and the saved prefs file. The timer counts down from 60, one count
 * per 50 frames, and many frame counts below are sized around that.
 */
using UnityEngine;
using Xunit;

// A stage from its start to its end, with the menu, its settings and dialogs.
public class StageTests : GameTest
{
    /// <summary>
    /// Reads the alpha of the named object's renderer colour, so 0 means hidden and 1 fully shown
    /// in the fade checks.
    /// </summary>
    private static float Alpha(string name) { return Renderer(name).color.a; }
    /// <summary>
    /// Searches by name on each access, so after a retry it finds whichever object carries the name
    /// at that moment.
    /// </summary>
    private static Transform Rumia { get { return Find("CharacterRumia").transform; } }
    /// <summary>
    /// Items are named item_0, item_1 and so on by index, and each call searches afresh.
    /// </summary>
    private static Transform Item(int i) { return Find("item_" + i).transform; }

    /// <summary>
    /// Callers assert on the menu right after this returns, so the one frame counts in every test's
    /// timing.
    /// </summary>
    private static void OpenMenu()
    {
        Click("Stage_menuIcon");
        Frames(1);
    }

    [Fact]
    public void StageStart_PlacesRumiaAndTheItemsFadesInAndGivesTheFirstHint()
    {
        EnterStage();
        // The same starting spot, (-3.5, -0.8, -2), is checked again after a menu retry and after
        // a time-up retry.
        Assert.Equal(new Vector3(-3.5f, -0.8f, -2f), Rumia.position);
        Assert.Equal("ステージタイトル220x50_0", SpriteName("Stage_stageName"));
        Assert.True(Find("item_0_description").activeSelf);
        // On entry the menu icon is hidden and Rumia is at 0.2 alpha, which the checks below use
        // to time both fades.
        Assert.Equal(0f, Alpha("Stage_menuIcon"));
        Assert.Equal(0.2f, Alpha("CharacterRumia"), 3);

        // At 19 frames Rumia is fully shown while the menu icon is still hidden. The icon is fully
        // shown by 89 frames after entry and the first hint by 149.
        Frames(19);
        Assert.Equal(1f, Alpha("CharacterRumia"));
        Assert.Equal(0f, Alpha("Stage_menuIcon"));
        Frames(70);
        Assert.Equal(1f, Alpha("Stage_menuIcon"));
        Frames(60);
        Assert.StartsWith("使用道具引导露米娅到达目的地吧。", Label());
    }

    [Fact]
    public void StageStart_BackdropFollowsTheStage()
    {
        // Entering stage 30 directly gives a different backdrop and title sprite, and it does not
        // show the item 0 description that EnterStage's stage shows.
        EnterStageDirectly(30);
        Assert.Equal("bg2", SpriteName("Stage_BackGround"));
        Assert.Equal("ステージタイトル220x50_15", SpriteName("Stage_stageName"));
        Assert.False(Find("item_0_description").activeSelf);
    }

    [Fact]
    public void StageStart_TipsComeOnceRunningEvery201Ticks()
    {
        EnterStage();
        StartStage();
        // Start was pressed two ticks ago; the first tip comes on the 121st tick.
        Frames(118);
        // 118 frames after StartStage is tick 120, one short of the tip, so the label is still a
        // single space.
        Assert.Equal(" ", Label());
        Frames(1);
        Assert.NotEqual(" ", Label());
        // Writing a blank muted message resets the label, so the next tip counts from here: blank
        // for 200 frames, then shown on the 201st.
        Module_ThisGame.startPowerMessageMuteSE(" ", 120, "MessageWindowLabel");
        Frames(200);
        Assert.Equal(" ", Label());
        Frames(1);
        Assert.NotEqual(" ", Label());
    }

    [Fact]
    public void ItemPlacement_ADraggedItemSnapsToTheCellUnderTheCursorOnlyWhilePlacing()
    {
        EnterStage();
        Frames(100);
        // By frame 100 the entry fades are over. Dropping item_0 on a cell puts it at that cell's
        // x and y with z fixed at -4, and clears the selection.
        Player.Drag(Find("item_0"), Find("Stage_grid2"));
        Vector3 cell = Find("Stage_grid2").transform.position;
        Assert.Equal(new Vector3(cell.x, cell.y, -4f), Item(0).position);
        Assert.Null(ThisGameGlobal.isSelectionObject);

        // Once the stage has started the same drag is refused, and item_1's x stays unchanged to
        // three decimals.
        Click("Stage_EffectStart");
        Vector3 before = Item(1).position;
        Player.Drag(Find("item_1"), Find("Stage_grid4"));
        Assert.Equal(before.x, Item(1).position.x, 3);
    }

    [Fact]
    public void Start_StartsTimerAndWalkSwitchesTheItemsAndMovesTheListAndWindow()
    {
        EnterStage();
        Frames(100);
        Player.Drag(Find("item_0"), Find("Stage_grid2"));
        // These are recorded before start. 50 frames later the list has moved down and the window
        // up by 17 steps of 0.07, which is 1.19 each.
        float listY = Find("ItemListGroup").transform.position.y;
        float windowY = Find("Stage_systemMassageWindow").transform.position.y;
        Click("Stage_EffectStart");
        // Start sets the scene state to 2, plays b_062 and sets Rumia walking at 22 along x.
        Assert.Equal(2, ThisGameGlobal.rumiaScene);
        Assert.Contains("SE:b_062", Host.Sounds);
        Assert.Equal(22f, Find("CharacterRumia").GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(ThisGameGlobal.rumia_ani.GetBool("isWalk"));
        Assert.False(Find("Stage_EffectStart").activeSelf);
        Assert.False(Find("start_balloon").activeSelf);
        Assert.False(Find("item_0_description").activeSelf);
        // The placed item is detached from the list with its collider on, while the unplaced
        // item_1 has its collider off.
        Assert.Null(Item(0).parent);
        Assert.True(Item(0).GetComponent<Collider2D>().enabled);
        Assert.False(Item(1).GetComponent<Collider2D>().enabled);

        Frames(50);
        // 50 frames take the timer from 60 to 59, and the timer label shows the same number as
        // text.
        Assert.Equal(59, Timer_update.latestTime);
        Assert.Equal("59", Find("Stage_timer").GetComponent<UILabel>().text);
        Assert.Equal(listY - 17 * 0.07f, Find("ItemListGroup").transform.position.y, 3);
        Assert.Equal(windowY + 17 * 0.07f, Find("Stage_systemMassageWindow").transform.position.y, 3);
        Assert.Equal(" ", Label());
        Assert.True(Rumia.position.x > 15f);
    }

    [Fact]
    public void Menu_OpensOverTheStageBlocksStartAndClosesBack()
    {
        EnterStage();
        Frames(100);
        OpenMenu();
        Assert.NotNull(Find("Scene_u_Menu"));
        // While the menu holds the MENU state, a click on start is dropped and the start button
        // stays visible.
        Assert.Equal((int)ThisGameGlobal.SCENE.MENU, ThisGameGlobal.rumiaScene);

        // Start is not taken while the menu is open.
        Click("Stage_EffectStart");
        Assert.Equal((int)ThisGameGlobal.SCENE.MENU, ThisGameGlobal.rumiaScene);
        Assert.True(Find("Stage_EffectStart").activeSelf);

        Click("menu_close");
        Assert.Null(Find("Scene_u_Menu"));
        Assert.Equal((int)ThisGameGlobal.SCENE.START, ThisGameGlobal.rumiaScene);
        // Right after closing, the menu does not open again, but 20 frames later it does.
        OpenMenu();
        Assert.Null(Find("Scene_u_Menu"));
        Frames(20);
        OpenMenu();
        Assert.NotNull(Find("Scene_u_Menu"));
    }

    [Fact]
    public void Menu_DoesNotOpenAfterFailing()
    {
        EnterStage();
        Frames(100);
        // An isFailed of 1 is enough to keep the menu shut and the state at START.
        ThisGameGlobal.isFailed = 1;
        OpenMenu();
        Assert.Null(Find("Scene_u_Menu"));
        Assert.Equal((int)ThisGameGlobal.SCENE.START, ThisGameGlobal.rumiaScene);
    }

    [Fact]
    public void Settings_TogglesSwitchSpriteAndVolumeAndAreInForceFromTheNextStart()
    {
        EnterStage();
        Frames(100);
        OpenMenu();
        // The _select sprite marks a switch that is on. Clicking it sets isBGMOFF, swaps to the
        // plain sprite and drops the BGM volume to 0.
        Assert.Equal("menu_bgm_on_off_select", SpriteName("menu_bgm_on"));
        Click("menu_bgm_on");
        Assert.True(ThisGameGlobal.isBGMOFF);
        Assert.Equal("menu_bgm_on_off", SpriteName("menu_bgm_on"));
        Assert.Equal(0f, Find("BGM").GetComponent<AudioSource>().volume);
        Click("menu_se_on");
        Assert.True(Find("SE").GetComponent<AudioSource>().mute);
        // The hint button opens the how-to-play panel without adding any sound to the record.
        int sounds = Host.Sounds.Count;
        Click("menu_hint");
        Assert.Equal(sounds, Host.Sounds.Count);
        Assert.NotNull(Find("HowToPlay(Clone)"));

        // The next run: the opening types without a tick, the story's music is silent, and the
        // menu shows the switches off.
        Restart();
        // With SE saved as off, 200 frames of the title's typing record no sound at all.
        Load("title");
        Frames(200);
        Assert.Empty(Host.Sounds);
        // Scenario 0 is set before the load so the first scene plays.
        ThisGameGlobal.callScenarioStageNum = 0;
        Load("story_Stage001");
        FramesUntil(() => Find("RumiaEvent") != null, 200);
        Assert.True(Find("BGM").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, Find("BGM").GetComponent<AudioSource>().volume);
        // The menu, loaded on its own, reads the saved switch and shows it off.
        Load("u_menu");
        Frames(1);
        Assert.Equal("menu_bgm_on_off", SpriteName("menu_bgm_on"));
    }

    [Fact]
    public void Retry_RebuildsTheStageAndGivesBackATreasureTakenInIt()
    {
        EnterStage();
        Frames(100);
        Player.Drag(Find("item_0"), Find("Stage_grid2"));
        Click("Stage_EffectStart");
        Frames(60);
        // Marks treasure 2 as taken during this stage, so the retry can be seen to give it back.
        ThisGameGlobal.isGetTresureItems[2] = true;
        ThisGameGlobal.isGetTresureItemNum = 2;
        ThisGameGlobal.isGetTresureItemOnThisStage = true;
        GameObject oldStage = Find("GameScene_Stage000");
        OpenMenu();
        Assert.Equal(1f, Alpha("retryButton"));

        // Retry is fully shown here because the stage has started.
        Click("retryButton");
        Frames(5);
        // Uses == rather than Assert.Null because Unity's overloaded equality reports a destroyed
        // object as null, while the C# reference itself is not null.
        Assert.True(oldStage == null);
        // The rebuilt stage stands at (0, 0, 1), the same place a stage chosen from the map gets.
        Assert.Equal(new Vector3(0f, 0f, 1f), Find("GameScene_Stage000").transform.position);
        Assert.Null(Find("Scene_u_Menu"));
        Assert.Equal(new Vector3(-3.5f, -0.8f, -2f), Rumia.position);
        Assert.Equal(Vector2.zero.x, Find("CharacterRumia").GetComponent<Rigidbody2D>().velocity.x);
        // Item 0 goes back into the list at its local origin. The timer resets to 60 and holds
        // there for 60 frames, since the stage has not started again.
        Assert.Equal(Find("ItemListGroup").transform, Item(0).parent);
        Assert.Equal(Vector3.zero, Item(0).localPosition);
        Assert.Equal(60, Timer_update.latestTime);
        Assert.Equal((int)ThisGameGlobal.SCENE.START, ThisGameGlobal.rumiaScene);
        // The treasure taken in this run is cleared, its renderer is hidden and the cleared value
        // is written to the prefs file.
        Assert.False(ThisGameGlobal.isGetTresureItems[2]);
        Assert.False(Renderer("TresureItem2").enabled);
        Assert.True(Find("Stage_EffectStart").activeSelf);
        Assert.Contains("isGetTresureItems2=0", System.IO.File.ReadAllText(Host.PrefsPath));
        Frames(60);
        Assert.Equal(60, Timer_update.latestTime);
    }

    [Fact]
    public void Retry_IsGreyedAndIgnoredBeforeTheStageHasStarted()
    {
        EnterStage();
        Frames(100);
        GameObject stage = Find("GameScene_Stage000");
        OpenMenu();
        // Before start the retry button is drawn at 0.2 alpha, and a click on it neither replaces
        // the stage nor closes the menu.
        Assert.Equal(0.2f, Alpha("retryButton"), 3);
        Click("retryButton");
        Frames(5);
        Assert.True(stage == Find("GameScene_Stage000"));
        Assert.NotNull(Find("Scene_u_Menu"));
    }

    [Fact]
    public void ReturnToTitle_AsksFirstAndPausesNoResumesYesSavesAndReturns()
    {
        EnterStage();
        StartStage();
        Frames(10);
        OpenMenu();
        // Asking for the title opens Return2TitleS under the CONFIRM state, and the timer holds
        // through 100 frames.
        Click("menu_title");
        Assert.NotNull(Find("Return2TitleS"));
        Assert.Equal((int)ThisGameGlobal.SCENE.CONFIRM, ThisGameGlobal.rumiaScene);
        int paused = Timer_update.latestTime;
        Frames(100);
        Assert.Equal(paused, Timer_update.latestTime);

        // No closes the dialog and restores STAGE, since the stage was running, and the timer then
        // loses one count in 60 frames.
        Click("no");
        Assert.Null(Find("Return2TitleS"));
        Assert.Equal((int)ThisGameGlobal.SCENE.STAGE, ThisGameGlobal.rumiaScene);
        Frames(60);
        Assert.Equal(paused - 1, Timer_update.latestTime);

        Click("menu_title");
        // Yes leaves only the three SE objects, BGM and the title at the root, resets the state to
        // START and writes the treasure flags to the prefs file.
        Click("yes");
        Assert.Equal("SE, SE2, SE3, BGM, Scene_Title", Player.Roots());
        Assert.Equal((int)ThisGameGlobal.SCENE.START, ThisGameGlobal.rumiaScene);
        Assert.True(System.IO.File.ReadAllText(Host.PrefsPath).Contains("isGetTresureItems0=0"));
    }

    // While items are placed the timer is not running, so No leaves it stopped.
    [Fact]
    public void ReturnToTitle_NoWhilePlacingLeavesTheTimerStopped()
    {
        EnterStage();
        Frames(100);
        OpenMenu();
        Click("menu_title");
        Click("no");
        // When the stage has not started, No restores START rather than STAGE, and the timer stays
        // at 60.
        Assert.Equal((int)ThisGameGlobal.SCENE.START, ThisGameGlobal.rumiaScene);
        Frames(60);
        Assert.Equal(60, Timer_update.latestTime);
    }

    [Fact]
    public void ReturnToStageSelect_AsksFirstNoClosesYesFadesAndLoadsTheMap()
    {
        EnterStage();
        Frames(100);
        OpenMenu();
        Click("menu_select");
        // The stage-select button opens the same confirm dialog and state as the title button.
        Assert.Equal((int)ThisGameGlobal.SCENE.CONFIRM, ThisGameGlobal.rumiaScene);
        Frames(20);
        Click("no");
        Assert.Null(Find("Return2TitleS"));
        Assert.Equal((int)ThisGameGlobal.SCENE.START, ThisGameGlobal.rumiaScene);
        // After No the retry button's waitTime is above 25, and with the stage not started the
        // timer still reads 60 fifty frames on.
        Assert.True(Find("retryButton").GetComponent<RetryButton>().waitTime > 25);
        Frames(50);
        Assert.Equal(60, Timer_update.latestTime);

        Click("menu_select");
        Frames(20);
        Click("yes");
        // Yes starts a black fade. 20 frames later the menu, the stage objects and the stage are
        // gone and the map is loaded.
        Assert.NotNull(Find("BlackWall(Clone)"));
        Frames(20);
        Assert.Null(Find("Scene_u_Menu"));
        Assert.Null(Find("Scene_u"));
        Assert.Null(Find("GameScene_Stage000"));
        Assert.NotNull(Find("Scene_SelectMap"));
        Frames(50);
        Assert.Null(Find("Return2TitleS"));

        // The map answers again.
        Frames(40);
        // The extra 40 frames are part of the check: by then a click on world0 opens the stage
        // selection again.
        Click("world0");
        Assert.NotNull(Find("StageSelection_pre"));
    }

    // The timer counts only while the stage runs: the menu pauses it, and the stage-select
    // dialog's No lets it go on.
    [Fact]
    public void Timer_PausesUnderTheMenuAndGoesOnAfterTheStageSelectDialogsNo()
    {
        EnterStage();
        StartStage();
        OpenMenu();
        // The menu holds the timer through 250 frames, which is five of its 50-frame counts.
        int paused = Timer_update.latestTime;
        Frames(250);
        Assert.Equal(paused, Timer_update.latestTime);
        Click("menu_close");
        Frames(50);
        // Closing the menu resumes the timer, and it loses one count in 50 frames.
        Assert.Equal(paused - 1, Timer_update.latestTime);

        Frames(20);
        OpenMenu();
        Click("menu_select");
        Frames(20);
        Click("no");
        // At one count per 50 frames, the remaining time runs out within paused * 50 frames, and
        // the time-up object appears with the timer at 0.
        FramesUntil(() => Find("TimeUpControl") != null, paused * 50);
        Assert.Equal(0, Timer_update.latestTime);
    }

    /// <summary>
    /// Waits out a full timer: 60 counts of 50 frames is 3000 frames, plus 10 frames of margin.
    /// </summary>
    private static void RunOutOfTime()
    {
        EnterStage();
        StartStage();
        FramesUntil(() => Find("TimeUpControl") != null, 60 * 50 + 10);
    }

    [Fact]
    public void TimeUp_FailsTheStageAndItsRetryButtonRebuildsIt()
    {
        RunOutOfTime();
        // Time-up sets isFailed to 1, moves the state to RESULT and stops Rumia.
        Assert.Equal(1, ThisGameGlobal.isFailed);
        Assert.Equal((int)ThisGameGlobal.SCENE.RESULT, ThisGameGlobal.rumiaScene);
        Assert.Equal(0f, Find("CharacterRumia").GetComponent<Rigidbody2D>().velocity.x);

        // Within 7 frames the time-up retry removes its control, clears the failure and restores
        // the start state, the timer and Rumia's spot.
        Click("timeUp_retry");
        Frames(7);
        Assert.Null(Find("TimeUpControl"));
        Assert.Equal(0, ThisGameGlobal.isFailed);
        Assert.Equal((int)ThisGameGlobal.SCENE.START, ThisGameGlobal.rumiaScene);
        Assert.Equal(60, Timer_update.latestTime);
        Assert.Equal(new Vector3(-3.5f, -0.8f, -2f), Rumia.position);
    }

    [Fact]
    public void TimeUp_TitleButtonRemovesTheStageAndReturnsToTheTitle()
    {
        RunOutOfTime();
        Click("timeUp_title");
        // The title button leaves only the sound objects, BGM and the title at the root, and
        // clears isFailed.
        Assert.Equal("SE, SE2, SE3, BGM, Scene_Title", Player.Roots());
        Assert.Equal(0, ThisGameGlobal.isFailed);
    }

    [Fact]
    public void Gimmicks_TheButtonLightsItsCirclesTheCircleCarriesRumiaAndThePipeRuns()
    {
        // On stage 1, 30 frames after start both circles show the on sprite and the first accepts
        // contact. Its effect is off and the after-effect on, Rumia has been carried to y 1.5, and
        // the pipe animations run.
        EnterStageDirectly(1);
        StartStage();
        Frames(30);
        Assert.Equal("魔方陣on", SpriteName("Stage_MagicCircle_A"));
        Assert.Equal("魔方陣on", SpriteName("Stage_MagicCircle_A_After"));
        Assert.Equal(1, Find("Stage_MagicCircle_A").GetComponent<EventObject_update>().isContactEnable);
        Assert.False(Find("Stage_MagicCircle_A_Effect").activeSelf);
        Assert.True(Find("Stage_MagicCircle_A_AfterEffect").activeSelf);
        Assert.Equal(1.5f, Rumia.position.y);
        Assert.True(Find("Stage_Pipe1_anime").activeSelf);
        Assert.True(Find("Stage_Pipe1Water_Animation").activeSelf);
        Assert.Equal(7, Find("Stage_Pipe1").GetComponent<EventObject_update>().objectType);
    }
}
