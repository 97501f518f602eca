using UnityEngine;

/// <summary>
/// What Unity's scenes and prefabs would hold, built with the game's own components under the names
/// the scripts look up. The project holds no scenes, so the host builds them for the engine
/// stand-in.
/// </summary>
public static class Scenes
{
    // The levels and prefabs the start goes through.
    public static void Register()
    {
        Host.RegisterLevel("title", BuildTitle);
        Host.RegisterLevel("selectMap", BuildSelectMap);
        Host.RegisterLevel("stage000", () => BuildStage(0));
        Host.RegisterLevel("u", BuildStageInterface);
        Host.RegisterPrefab("Prefabs/StageSelection", BuildStageSelection);
        Host.RegisterPrefab("Prefabs/BlackWall", BuildBlackWall);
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
}
