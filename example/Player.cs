using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs frames and works the mouse through the engine stand-in, as a player would.
/// </summary>
public static class Player
{
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Host.RunFrame();
    }

    public static GameObject Find(string name)
    {
        return Module_ThisGame.getGameObjectFromName(name);
    }

    // The cursor over the object, seen through the main camera.
    public static void Point(GameObject target, bool held = false)
    {
        Host.SetMouse(Camera.main.WorldToScreenPoint(target.transform.position), held);
    }

    public static void Click(GameObject target)
    {
        Point(target, true);
        Frames(1);
        Point(target, false);
        Frames(1);
    }

    public static void Drag(GameObject item, GameObject onto)
    {
        Point(item, true);
        Frames(1);
        Point(onto, true);
        Frames(1);
        Point(onto, false);
        Frames(1);
    }

    // The names of the loaded scenes' top objects.
    public static string Roots()
    {
        List<string> names = new List<string>();
        foreach (GameObject obj in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
        {
            if (obj.transform.parent == null)
                names.Add(obj.name);
        }
        return string.Join(", ", names);
    }
}
