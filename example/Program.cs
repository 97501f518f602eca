using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game as Unity would, on the engine stand-in: loads "title" and runs frames, and
/// plays through the opening to the map, world 0, stage 0, an item dragged onto the grid, and
/// Start. Prints what the game shows at each step.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // A unique file in the temp folder for each run, deleted at the end, so each run's saved
        // data starts from a path no earlier run used.
        Host.PrefsPath = Path.Combine(Path.GetTempPath(), "rumia-example-" + Guid.NewGuid() + ".prefs");
        // Registration comes first, because the load below builds "title" from the builder
        // registered here.
        Scenes.Register();
        Application.LoadLevelAdditive("title");

        for (int click = 1; click <= 4; click++)
        {
            Player.Frames(250);
            Step("opening: slide " + VisibleSlide() + ", message \"" + Label().Replace("\n", " / ") + "\"");
            // A press and a release one frame apart, at the screen's corner, make one click; the
            // position does not matter here.
            Host.SetMouse(Vector3.zero, true);
            Player.Frames(1);
            Host.SetMouse(Vector3.zero, false);
        }
        Player.Frames(150);
        Step("level loaded: selectMap; scene: " + Player.Roots());

        GameObject world0 = Player.Find("world0");
        Player.Point(world0);
        Player.Frames(1);
        Step("map: hovering world 0, sound " + LastSound());
        Player.Click(world0);
        Step("map: world 0 clicked, overlay " + Player.Find("StageSelection_pre").name);

        Player.Frames(40);
        Player.Click(Player.Find("thumbnail_1"));
        Player.Frames(45);
        Step("level loaded: stage000 and u; scene: " + Player.Roots());
        Step("stage: rumiaScene " + ThisGameGlobal.rumiaScene + ", timer " + Timer_update.latestTime + ", Rumia at " + Player.Find("CharacterRumia").transform.position);
        Player.Frames(140);
        Step("stage: message \"" + Label().Replace("\n", " / ") + "\"");

        GameObject item = Player.Find("item_0");
        Player.Drag(item, Player.Find("Stage_grid2"));
        Step("stage: item_0 dragged onto Stage_grid2, now at " + item.transform.position);

        Player.Click(Player.Find("Stage_EffectStart"));
        Step("stage: Start pressed, rumiaScene " + ThisGameGlobal.rumiaScene + ", sound " + LastSound());
        for (int second = 1; second <= 2; second++)
        {
            Player.Frames(50);
            Step("stage: timer " + Timer_update.latestTime + ", Rumia at " + Player.Find("CharacterRumia").transform.position + ", walking " + ThisGameGlobal.rumia_ani.GetBool("isWalk"));
        }
        File.Delete(Host.PrefsPath);
    }

    private static void Step(string line)
    {
        Console.WriteLine(">> " + line);
    }

    private static string VisibleSlide()
    {
        // Checks from op_4 down, so the highest slide at full alpha wins. With op_3 at alpha 1 and
        // op_4 at 0, it returns "op_3". op_1, the one built opaque, is the fallback.
        for (int i = 4; i > 1; i--)
        {
            if (Player.Find("op_" + i).GetComponent<SpriteRenderer>().color.a >= 0.99f)
                return "op_" + i;
        }
        return "op_1";
    }

    private static string Label()
    {
        return Player.Find("MessageWindowLabel").GetComponent<UILabel>().text;
    }

    private static string LastSound()
    {
        return Host.Sounds.Count == 0 ? "none" : Host.Sounds[Host.Sounds.Count - 1];
    }
}
