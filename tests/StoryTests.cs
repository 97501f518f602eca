/*
 * Plays the story scenes and the endings through the test host, picking a scene by setting
 * ThisGameGlobal.callScenarioStageNum before loading the shared story level. Tests advance frames
 * or play until a condition holds. They then check what each scene leaves at the root, the saved
 * prefs, camera shake and character moves. Scenes 0, 3 and 4 end at the world map and scene 5 at
 * the story ending roll, while scenes 1 and 2 end by themselves after a short wait.
 */
using UnityEngine;
using Xunit;

// The story scenes and the endings.
public class StoryTests : GameTest
{
    /// <summary>
    /// The scene number has to be set before the load, since one story level serves every scenario,
    /// and one frame lets its objects start.
    /// </summary>
    private static void StartStory(int scenario)
    {
        ThisGameGlobal.callScenarioStageNum = scenario;
        Load("story_Stage001");
        Frames(1);
    }

    [Fact]
    public void StoryScene_FirstPlaysItsStepsAndEndsBySavingAndLoadingTheMap()
    {
        StartStory(0);
        // Scenario 0 runs with the Stage002 event script disabled.
        Assert.False(Find("SceneEvent").GetComponent<EventScene_Stage002>().enabled);
        Assert.Equal(100, Renderer("tree1").sortingOrder);
        FramesUntil(() => Find("RumiaEvent") != null, 200);
        Assert.Equal("masyumaro", Find("BGM").GetComponent<AudioSource>().clip.name);
        Assert.Equal(-2f, Find("OsushiEvent").transform.localScale.x);

        FramesUntil(() => Label().StartsWith("那么"), 300);
        // The line waits for a click.
        Frames(300);
        // 300 frames later the map has not loaded and the same line is still shown.
        Assert.Null(Find("Scene_SelectMap"));
        Assert.StartsWith("那么、今天到哪里去散步呢？", Label());
        Assert.True(Find("RumiaEvent").transform.position.x > -0.6f);
        // A move mostly along y steps x forward until under one step is left, and no further.
        EventScene_Character rumia = Find("RumiaEvent").GetComponent<EventScene_Character>();
        // farthestX keeps the largest x seen on each frame, to show the move never went past its
        // end.
        float startX = rumia.transform.position.x, farthestX = startX;
        rumia.moveEventObject(new Vector2(0.1f, 1f), 3);
        FramesUntil(() => { farthestX = System.Math.Max(farthestX, rumia.transform.position.x); return !rumia.isMoving(); }, 100);
        // 0.1 is asked for along x with steps of 0.07. After one step 0.03 is left, which is under
        // a step, so x stops at start + 0.07.
        Assert.Equal(startX + 0.07f, rumia.transform.position.x, 3);
        Assert.Equal(farthestX, rumia.transform.position.x);

        // Played to its end, the scene removes its event root and title camera and saves that the
        // opening has ended.
        PlayUntil(() => Find("Scene_SelectMap") != null);
        Frames(1);
        Assert.Null(Find("SceneEvent"));
        Assert.Null(Find("Title_Main Camera"));
        Assert.Contains("isAddStage_0StageOpeningEnd=1", System.IO.File.ReadAllText(Host.PrefsPath));
    }

    [Theory]
    [InlineData(3)]
    [InlineData(4)]
    public void StoryScene_PlaysThroughToTheMap(int scenario)
    {
        // Only the end is checked here: the map loads and the event root is gone.
        StartStory(scenario);
        PlayUntil(() => Find("Scene_SelectMap") != null);
        Frames(1);
        Assert.Null(Find("SceneEvent"));
    }

    // The Bunapi who steps out of the bush in the fourth scene is the one the scene orders: the
    // boat's Bunapi goes with the seaside.
    [Fact]
    public void StoryScene_FourthsBunapiStepsOutOfTheBush()
    {
        StartStory(3);
        // The bush appears first and the Bunapi after it, drawn at order 99 and already moving.
        PlayUntil(() => Find("EventBush") != null);
        PlayUntil(() => Find("storyBunapi") != null);
        Assert.Equal(99, Renderer("storyBunapi").sortingOrder);
        Assert.True(Find("storyBunapi").GetComponent<EventScene_Character>().isMoving());
    }

    // The backdrops and characters a scene makes go with it, played to its end or skipped; after
    // the first scene, the fourth's lookups by name find its own.
    [Theory]
    [InlineData(new[] { 0, 3 }, false)]
    [InlineData(new[] { 5 }, false)]
    [InlineData(new[] { 0, 3, 5 }, true)]
    public void StoryScene_WhatASceneMadeGoesWithIt(int[] scenarios, bool skip)
    {
        foreach (int scenario in scenarios)
        {
            // Removes any map a previous scene left, so each scene starts from the same roots.
            Object.DestroyImmediate(Find("Scene_SelectMap"));
            StartStory(scenario);
            // More than four children means the scene has built its backdrops and characters, so a
            // skip lands mid-scene.
            PlayUntil(() => Find("SceneEvent").transform.childCount > 4);
            if (skip)
                Click("SkipButton");
            // Scene 5 ends in the story ending's camera and roll, and the others end at the map.
            // The exact root list shows that nothing the scene made is left over.
            string next = scenario == 5 ? "Ending_Main Camera, SceneEnding_Roll" : "Scene_SelectMap";
            PlayUntil(() => Player.Roots().EndsWith(next) && Find("BlackWall(Clone)") == null);
            Assert.Equal("SE, SE2, SE3, BGM, " + next, Player.Roots());
        }
    }

    // Each scene's shake runs from its setShake step to its own resetShake step (where scene 5
    // fades and scene 6 starts the rain), then the camera stands where it stood.
    [Theory]
    [InlineData(4, "BlackWall(Clone)")]
    [InlineData(5, "rainObject")]
    public void StoryScene_ShakeLastsUntilTheSceneStopsIt(int scenario, string madeOnReset)
    {
        StartStory(scenario);
        // Once a shake starts, this counts the frames still needed to the fifth shake frame, where
        // the camera is 0.1 left, and five more frames bring it back.
        PlayUntil(() => CameraUpdate.doShake);
        Transform eye = CameraUpdate.camera2.transform;
        Vector3 before = eye.position;
        Frames(5 - CameraUpdate.doShake_updateCount);
        Assert.Equal(before.x - 0.1f, eye.position.x, 3);
        Frames(5);
        Assert.Equal(before.x, eye.position.x, 3);
        PlayUntil(() => !CameraUpdate.doShake);
        // When the shake stops, the object the scene makes at that step exists and the camera is
        // exactly where it stood before.
        Assert.NotNull(Find(madeOnReset));
        Assert.Equal(before, eye.position);
    }

    [Fact]
    public void StoryScene_SixthShowsItsBalloonAndEndsInTheStoryEnding()
    {
        StartStory(5);
        PlayUntil(() => Find("icon1") != null);
        AnimationIcon_update icon = Find("icon1").GetComponent<AnimationIcon_update>();
        Frames(1);
        // One frame after it appears, the icon has type 1 and its second animator carries the
        // named controller.
        Assert.Equal(1, icon.iconType);
        Assert.Equal("そのた_neck", icon.anim[1].runtimeAnimatorController.name);
        PlayUntil(() => Find("SceneEnding_Roll") != null);
        Frames(3);
        // Three frames after the roll appears, the scene root and its icon are gone.
        Assert.Null(Find("SceneEvent"));
        Assert.Null(Find("icon1"));
    }

    // The second and third scenes hold no story yet: they end once their opening wait is over.
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void StoryScene_SecondAndThirdEndByThemselves(int scenario)
    {
        StartStory(scenario);
        // StartStory already ran one frame. The scene is still there at 99 frames, and by 101 it
        // has ended and loaded the map.
        Frames(98);
        Assert.NotNull(Find("SceneEvent"));
        Frames(2);
        Assert.Null(Find("SceneEvent"));
        Assert.NotNull(Find("Scene_SelectMap"));
    }

    [Theory]
    [InlineData(0, "Scene_SelectMap")]
    [InlineData(1, "Scene_SelectMap")]
    [InlineData(5, "SceneEnding_Roll")]
    public void StoryScene_SkipEndsItAtOnce(int scenario, string next)
    {
        StartStory(scenario);
        Click("SkipButton");
        // Skip plays b_073 and reaches the next scene within 60 frames.
        Assert.Contains("SE:b_073", Host.Sounds);
        FramesUntil(() => Find(next) != null, 60);
    }

    [Theory]
    [InlineData("ending001", "end1_1")]
    [InlineData("ending002", "end2_1")]
    public void Ending_PlaysItsLinesFadesToBlackAndReturnsToStageSelect(string level, string picture)
    {
        // In both endings the picture shows with the box open, its effect off and the roll hidden.
        // The black backdrop then fades past 0.2 alpha before the map loads and the ending's
        // objects go.
        Load(level);
        PlayUntil(() => Find(picture).activeSelf);
        Assert.True(Find("Box").GetComponent<Animator>().GetBool("isOpen"));
        Assert.False(Find("Box_Effect").activeSelf);
        Assert.Equal(0f, Renderer("roll").color.a);
        PlayUntil(() => Renderer("bg_black").color.a > 0.2f);
        PlayUntil(() => Find("Scene_SelectMap") != null);
        Frames(1);
        Assert.Null(Find("GameScene_EndingStage"));
        Assert.Null(Find("SceneEnding_Roll"));
        Assert.Null(Find("Ending_Main Camera"));
    }

    [Fact]
    public void StoryEnding_RollCyclesItsPicturesAndTheButtonFadesOutToTheTitle()
    {
        Load("storyEnding");
        // 132 frames into the roll the second picture is up.
        Frames(132);
        Assert.Equal("roll2", SpriteName("roll"));

        // The button fades to black within 25 frames, and 25 frames later the title is loaded with
        // the ending's camera and roll gone.
        Click("ending_button");
        Frames(25);
        Assert.NotNull(Find("BlackWall(Clone)"));
        Frames(25);
        Assert.NotNull(Find("Scene_Title"));
        Assert.Null(Find("Ending_Main Camera"));
        Assert.Null(Find("SceneEnding_Roll"));
    }
}
