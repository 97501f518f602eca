/*
 * Checks the title opening, the message window, the world map, the added area and the stage
 * selection through the test host. Values are saved with SetSaved before a level loads, and then
 * frames and clicks drive it. Results are read from sprite names, renderer alphas, the game's
 * static globals, the recorded sounds and the prefs file. Restart shows which choices carry into
 * the next run.
 */
using UnityEngine;
using Xunit;

// The opening, the message window, the world map, the added area, the way back to the title and
// the stage selection.
public class TitleAndMapTests : GameTest
{
    /// <summary>
    /// Reads the renderer colour's alpha, so 0 means hidden and 1 fully shown.
    /// </summary>
    private static float Alpha(string name) { return Renderer(name).color.a; }

    [Fact]
    public void Opening_EachClickAfterTheWaitShowsTheNextSlideThenTheMapLoads()
    {
        // After 200 frames the first slide's text is up, and each accepted click then fades the
        // next slide in.
        Load("title");
        Frames(200);
        Assert.StartsWith("新月山的森林里、\n有一间小屋。", Label());

        ClickNothing();
        Frames(100);
        Assert.Equal(1f, Alpha("op_2"), 2);
        Assert.StartsWith("露米娅被妈妈\n", Label());

        // Clicks before this text's wait has run out are not taken.
        ClickNothing();
        // This click came 100 frames into the second text, before its wait ran out, so op_3 is
        // still at 0 after 60 more frames.
        Frames(60);
        Assert.Equal(0f, Alpha("op_3"), 2);

        // Once the wait has passed, the same click is accepted and the third slide fades in.
        Frames(100);
        ClickNothing();
        Frames(200);
        Assert.Equal(1f, Alpha("op_3"), 2);
        ClickNothing();
        Frames(250);
        Assert.Equal(1f, Alpha("op_4"), 2);
        Assert.Null(Find("Scene_SelectMap"));

        // The click after the fourth slide loads the map within 90 frames and removes the title.
        ClickNothing();
        Frames(90);
        Assert.NotNull(Find("Scene_SelectMap"));
        Assert.Null(Find("Scene_Title"));
    }

    [Fact]
    public void Opening_WithAllFiveTreasuresTellsTheOtherStory()
    {
        // With all five treasures saved, the text after the first click changes.
        for (int i = 0; i < 5; i++)
            SetSaved("isGetTresureItems" + i, 1);
        Load("title");
        Frames(200);
        ClickNothing();
        Frames(150);
        Assert.StartsWith("今天、露米娅\n", Label());
    }

    [Fact]
    public void MessageWindow_WrapsAndTypesWithATickEverySecondCharacterAndWaitsForAClick()
    {
        Load("window");
        // The text has 24 characters. The label holds 18 to a line, so the full text reads as the
        // first 18, a newline and the last 6.
        string text = "一二三四五六七八九十一二三四五六七八九十一二三四";
        Module_ThisGame.startPowerMessageForOpening(text, 120);
        Frames(1);
        Assert.Equal("一", Label());
        // Two frames type two characters and record one tick. The wait marker stays hidden while
        // typing.
        Frames(1);
        Assert.Equal("一二", Label());
        Assert.Single(Host.Sounds);
        Assert.Equal(0f, Alpha("MessageWait"));

        Frames(40);
        Assert.Equal(text.Substring(0, 18) + "\n" + text.Substring(18), Label());
        // 24 characters at one tick every second character give 12 ticks, and once all are typed
        // the wait marker shows.
        Assert.Equal(12, Host.Sounds.FindAll(sound => sound == "MessageWindowLabel:messageStepSE").Count);
        Assert.Equal(1f, Alpha("MessageWait"));

        // A muted message makes no ticks and does not wait.
        Module_ThisGame.startPowerMessageMuteSE("四五六", 120, "MessageWindowLabel");
        Frames(10);
        Assert.Equal("四五六", Label());
        // The whole record still holds 12 sounds, all of them the first message's ticks.
        Assert.Equal(12, Host.Sounds.Count);
        Assert.Equal(0f, Alpha("MessageWait"));
    }

    [Fact]
    public void WorldMap_ShowsOpenWorldsFadesANewOneInOnceAndOpensTheStageSelection()
    {
        Load("selectMap");
        Frames(1);
        Assert.True(Find("world0").activeSelf);
        Assert.False(Find("world1").activeSelf);
        // With nothing saved, world 0 flashes: on by 21 frames and off by 86, after which its
        // description shows.
        Frames(20);
        Assert.True(Renderer("world0_flash").enabled);
        Frames(65);
        Assert.False(Renderer("world0_flash").enabled);
        Assert.Equal("map_btn1_0", SpriteName("world0_description"));

        // Pointing at the world plays b_070, and clicking it opens the selection for area 0.
        Player.Point(Find("world0"));
        Frames(1);
        Assert.Equal("SE:b_070", Host.Sounds[Host.Sounds.Count - 1]);
        Click("world0");
        Assert.NotNull(Find("StageSelection_pre"));
        Assert.Equal(0, ThisGameGlobal.stageSelect_stagenum);

        // Shown again, after a restart, the world is there at once.
        Restart();
        // After a restart the description is on at the first frame, so the fade-in played only
        // once.
        Load("selectMap");
        Frames(1);
        Assert.True(Renderer("world0_description").enabled);
    }

    [Fact]
    public void WorldMap_DescriptionFollowsClearAndTreasureAndBestTimeShowsMinutesAndSeconds()
    {
        // Stages 0 to 2 are cleared, which opens world1 and changes world0's description. 125 is
        // saved as a best time.
        for (int stage = 0; stage < 3; stage++)
            SetSaved("isStageCleared_" + stage, 1);
        SetSaved("isBestTime_001", 125);
        Load("selectMap");
        Frames(85);
        Assert.True(Find("world1").activeSelf);
        Assert.Equal("map_btn1_5", SpriteName("world0_description"));
        Assert.Equal("map_btn1_1", SpriteName("world1_description"));

        // Setting treasure 0 and redrawing changes the description again, so it follows treasure
        // as well as clears.
        ThisGameGlobal.isGetTresureItems[0] = true;
        SelectMap_update world0 = Find("world0").GetComponent<SelectMap_update>();
        world0.displayMapDescription(0, Renderer("world0_description"));
        Assert.Equal("map_btn1_10", SpriteName("world0_description"));

        // 125 seconds is 2 minutes 05, shown as the digits 2, 0 and 5. displayBestTime(1) leaves
        // the minute digit hidden.
        world0.displayBestTime(0);
        Assert.Equal("Explain_Map2_num_2", SpriteName("world0_minutes"));
        Assert.Equal("Explain_Map2_num_0", SpriteName("world0_tens"));
        Assert.Equal("Explain_Map2_num_5", SpriteName("world0_ones"));
        world0.displayBestTime(1);
        Assert.Equal(0f, Alpha("world0_minutes"));
    }

    [Fact]
    public void WorldMap_StoryWorldZoomsAndLoadsTheStory()
    {
        for (int i = 0; i < 5; i++)
            SetSaved("isGetTresureItems" + i, 1);
        // With five treasures the story world10 shows and world5 does not.
        OpenMap();
        Assert.True(Find("world10").activeSelf);
        Assert.False(Find("world5").activeSelf);

        // The click starts the camera zoom. Then the map goes and story scene 0 plays with its
        // Stage001 script enabled.
        Player.Click(Find("world10"));
        Assert.True(CameraUpdate.sizeChange);
        FramesUntil(() => Find("SceneEvent") != null, 200);
        Frames(1);
        Assert.Null(Find("Scene_SelectMap"));
        Assert.Equal(0, ThisGameGlobal.callScenarioStageNum);
        Assert.True(Find("SceneEvent").GetComponent<EventScene_Stage001>().enabled);
    }

    [Fact]
    public void AddedArea_SlidesTheMapsSwapsTheButtonAndTheMapReopensThere()
    {
        for (int i = 0; i < 5; i++)
            SetSaved("isGetTresureItems" + i, 1);
        OpenMap();
        // ClickControl is on during the slide, and the title button is hidden.
        Click("SelectMap_nextStage");
        Assert.True(Find("ClickControl").activeSelf);
        Assert.False(Find("SelectMap_returnToTitle").activeSelf);
        Frames(41);
        // 40 steps left; the side flips a step before the end, so the last step goes back.
        Assert.Equal(-39 * 0.2475f, Find("map").transform.position.x, 3);
        // map_add stays 9.7 to the right of map, so 9.7 - 9.6525 leaves it 0.0475 right of the
        // origin.
        Assert.Equal(9.7f - 39 * 0.2475f, Find("map_add").transform.position.x, 3);
        Assert.Equal("map_btn5", SpriteName("SelectMap_nextStage"));
        Assert.Equal(-3.66f, Find("SelectMap_nextStage").transform.position.x, 3);
        Assert.False(Find("ClickControl").activeSelf);
        // The area choice is saved, so after a restart the map opens already slid to -9.7 with the
        // button swapped.
        Assert.True(ThisGameGlobal.isDisplayAddStage);

        Restart();
        Load("selectMap");
        Frames(1);
        Assert.Equal(-9.7f, Find("map").transform.position.x, 3);
        Assert.Equal("map_btn5", SpriteName("SelectMap_nextStage"));
        Assert.False(Find("SelectMap_returnToTitle").activeSelf);

        // And back: the map reopens on the main area, after the title and after a restart.
        Click("SelectMap_nextStage");
        Frames(41);
        Assert.True(Find("SelectMap_returnToTitle").activeSelf);
        Assert.False(ThisGameGlobal.isDisplayAddStage);
        // Whether the map reopens after the title or after a restart, it stands at 0.
        Click("SelectMap_returnToTitle");
        Load("selectMap");
        Frames(1);
        Assert.Equal(0f, Find("map").transform.position.x, 3);
        Restart();
        Load("selectMap");
        Frames(1);
        Assert.Equal(0f, Find("map").transform.position.x, 3);
    }

    [Fact]
    public void MapToTitle_LoadsTheTitleAndRemovesTheMap()
    {
        OpenMap();
        // Leaving the map loads the title and removes the map.
        Click("SelectMap_returnToTitle");
        Assert.NotNull(Find("Scene_Title"));
        Assert.Null(Find("Scene_SelectMap"));
    }

    [Fact]
    public void StageSelection_ShowsTheAreaFromTheSaveAndPickingAButtonShowsItsThumbnail()
    {
        // With stage 0 cleared, area 0's three buttons show cleared, open and locked sprites, and
        // the fourth is parked at x -10 with no thumbnail sprite.
        SetSaved("isStageCleared_0", 1);
        OpenMap();
        Click("world0");
        Assert.Equal("stage_txt01", SpriteName("title"));
        Assert.Equal("StageThumbnail_2", SpriteName("thumbnail_2"));
        Assert.Null(Renderer("thumbnail_4").sprite);
        Assert.Equal(new Vector3(-10f, 0f, 0f), Find("select_4").transform.position);
        Assert.Equal("stage_btn1_6", SpriteName("select_1"));
        Assert.Equal("stage_btn1_1", SpriteName("select_2"));
        Assert.Equal("stage_btn1_5", SpriteName("select_3"));
        // Thumbnails are numbered from 1 and stages from 0, so thumbnail_3 is stage 2.
        Assert.Equal(2, Find("thumbnail_3").GetComponent<SelectStage_decision>().stageNum);

        // The buttons wait 30 frames first.
        Click("select_2");
        // The early click is dropped, and thumbnail 1 stays shown.
        Assert.Equal(1f, Alpha("thumbnail_1"));
        Frames(30);
        // This time the pick hides thumbnail 1, shows thumbnail 2 at z 5 and gives select_2 its
        // picked sprite.
        Click("select_2");
        Assert.Equal(0f, Alpha("thumbnail_1"));
        Assert.Equal(1f, Alpha("thumbnail_2"));
        Assert.Equal(5f, Find("thumbnail_2").transform.position.z);
        Assert.Equal("stage_btn1_7", SpriteName("select_2"));

        // A locked stage is not picked.
        Frames(20);
        // select_3 is locked, so thumbnail 2 stays shown.
        Click("select_3");
        Assert.Equal(1f, Alpha("thumbnail_2"));

        // Close removes the selection within a frame and leaves the map.
        Click("close");
        Frames(1);
        Assert.Null(Find("StageSelection_pre"));
        Assert.NotNull(Find("Scene_SelectMap"));
    }

    [Fact]
    public void StageSelection_DecisionZoomsFadesSavesAndPlacesTheStage()
    {
        OpenMap();
        Click("world0");
        Frames(30);
        // Deciding on thumbnail 1 zooms the camera below size 2 and fades to black, and the stage
        // scene loads within 40 frames.
        Click("thumbnail_1");
        Frames(20);
        Assert.True(CameraUpdate.camera2.orthographicSize < 2f);
        Assert.NotNull(Find("BlackWall(Clone)"));
        FramesUntil(() => Find("Scene_u") != null, 40);
        Assert.Contains("isDisplayAddStage=0", System.IO.File.ReadAllText(Host.PrefsPath));
        Assert.Equal(0, ThisGameGlobal.rumiaStageNum);
        Frames(1);
        // A frame later stage 0 stands at (0, 0, 1) with the scene state at 1, and the selection
        // and the map are gone.
        Assert.Equal(new Vector3(0f, 0f, 1f), Find("GameScene_Stage000").transform.position);
        Assert.Equal(1, ThisGameGlobal.rumiaScene);
        Assert.Null(Find("StageSelection_pre"));
        Assert.Null(Find("Scene_SelectMap"));
    }

    // Area 5 has five stages: each opens once the one before it is cleared.
    [Fact]
    public void StageSelection_LockRuleOfTheFiveStageArea()
    {
        SetSaved("isStageCleared_50", 1);
        SetSaved("isStageCleared_51", 1);
        Load("selectMap");
        // Set before instantiating, so the selection builds area 5 without a click on the map.
        ThisGameGlobal.stageSelect_stagenum = 5;
        Object.Instantiate(Resources.Load("Prefabs/StageSelection"));
        Frames(1);
        SelectStage selection = Find("StageSelection(Clone)").GetComponent<SelectStage>();
        // With stages 50 and 51 cleared the values read 2, 2, 1, 0, 0: two cleared, the next one
        // open, the last two locked. The fifth button is stage 54.
        Assert.Equal(new[] { 2, 2, 1, 0, 0 }, System.Array.ConvertAll(selection.sts, button => button.stageCleared));
        Assert.Equal(54, selection.std[4].stageNum);
        Assert.Equal("stage_btn3_10", SpriteName("select_1"));
        Assert.Equal("stage_btn3_2", SpriteName("select_3"));
        Assert.Equal("stage_btn3_8", SpriteName("select_4"));
        // Buttons start at x -2.5 and sit 1.18 apart, so the fifth is at -2.5 + 4 * 1.18 = 2.22.
        Assert.Equal(new Vector3(-2.5f + 1.18f * 4, 0.62f, 1f), Find("select_5").transform.position);

        // setStageClearedUnCleared(4) redraws the button sprites, as the new names on select_1 and
        // select_5 show.
        selection.setStageClearedUnCleared(4);
        Assert.Equal("stage_btn3_0", SpriteName("select_1"));
        Assert.Equal("stage_btn3_14", SpriteName("select_5"));
    }
}
