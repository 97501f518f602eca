using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as a new run would: every static of the game back to its
/// start value, an empty engine, a new save file, the sound sources the first title makes.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.PrefsPath = Path.GetTempFileName();
        Scenes.Register();
        Host.RegisterLevel("window", BuildWindow);
        Restart();
    }

    // A new run on the same save file.
    protected static void Restart()
    {
        ResetGameStatics();
        Host.Reset();
        foreach (string source in new[] { "SE", "SE2", "SE3", "BGM" })
            Scenes.Part(source, null).AddComponent<AudioSource>();
    }

    public void Dispose()
    {
        File.Delete(Host.PrefsPath);
    }

    // Every static of the game with its start value, read before any test runs.
    private static readonly List<KeyValuePair<FieldInfo, object>> startValues = new List<KeyValuePair<FieldInfo, object>>();

    static GameTest()
    {
        foreach (Type type in typeof(ThisGameGlobal).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                    startValues.Add(new KeyValuePair<FieldInfo, object>(field, field.GetValue(null)));
            }
        }
    }

    // What a restart forgets: the game's statics (arrays afresh) and what PlayerPrefs had read.
    protected static void ResetGameStatics()
    {
        foreach (KeyValuePair<FieldInfo, object> start in startValues)
        {
            Array array = start.Value as Array;
            start.Key.SetValue(null, array == null ? start.Value : array.Clone());
        }
    }

    // Only a camera and a message window, for messages started by hand.
    private static void BuildWindow()
    {
        Scenes.Camera("Main Camera", null);
        Scenes.MessageWindow("MessageWindow", null, 0f, -1.9f);
    }

    protected static void Frames(int count) { Player.Frames(count); }
    protected static GameObject Find(string name) { return Player.Find(name); }
    protected static void Click(string name) { Player.Click(Find(name)); }

    protected static void Load(string level)
    {
        Application.LoadLevelAdditive(level);
        Frames(1);
    }

    // Runs frames until the condition holds; fails after max frames.
    protected static void FramesUntil(Func<bool> condition, int max = 5000)
    {
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i < max, "the game never got there");
            Frames(1);
        }
    }

    // A click where no button is.
    protected static void ClickNothing()
    {
        Host.SetMouse(Vector3.zero, true);
        Frames(1);
        Host.SetMouse(Vector3.zero, false);
        Frames(1);
    }

    // Clicks through the messages until the condition holds.
    protected static void PlayUntil(Func<bool> condition, int max = 20000)
    {
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i < max, "the scene never got there");
            if (i % 10 == 0)
                ClickNothing();
            else
                Frames(1);
        }
    }

    protected static void SetSaved(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    protected static SpriteRenderer Renderer(string name) { return Find(name).GetComponent<SpriteRenderer>(); }
    protected static string SpriteName(string name) { return Renderer(name).sprite.name; }
    protected static string Label() { return Find("MessageWindowLabel").GetComponent<UILabel>().text; }

    // The world map after its first world has faded in.
    protected static void OpenMap()
    {
        Load("selectMap");
        Frames(85);
    }

    // Through the map and world 0's stage selection into stage 0, until the stage's first frame.
    protected static void EnterStage()
    {
        OpenMap();
        Click("world0");
        Frames(31);
        Click("thumbnail_1");
        FramesUntil(() => Find("Scene_u") != null);
        Frames(1);
    }

    // Stage n without the map, as SelectStage_decision loads it.
    protected static void EnterStageDirectly(int stageNum)
    {
        ThisGameGlobal.rumiaStageNum = stageNum;
        ThisGameGlobal.rumiaScenePrev = -1;
        Application.LoadLevelAdditive(StageControl.getStageSceneName(stageNum));
        Load("u");
        Frames(1);
    }

    // Past the stage's fade-in, then Start.
    protected static void StartStage()
    {
        Frames(100);
        Click("Stage_EffectStart");
    }
}
