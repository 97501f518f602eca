/*
 * Drives the game a frame at a time through the GameTest helpers and checks what those frames
 * leave behind: camera zoom and shake, effects that remove themselves, progress that survives a
 * restart of the statics, the rules that make worlds visible and two stage gimmicks. Each test
 * starts from the fresh run GameTest builds, so none relies on another's state.
 */
using UnityEngine;
using Xunit;

// The camera and effects, save and load; then the progress rules and the thrown objects the
// stages' gimmicks rest on.
public class EffectsSaveAndRulesTests : GameTest
{
    // Sees the position a component before it left during Update.
    private class PositionProbe : MonoBehaviour
    {
        public Vector3 seen;

        void Update()
        {
            seen = transform.localPosition;
        }
    }

    [Fact]
    public void CameraAndEffects_ZoomShakeBlackWallDamageEffectAndDotMove()
    {
        Load("window");
        Frames(1);
        Transform eye = Find("Main Camera").transform;
        CameraUpdate.setUpdateZoom(10, 1.7f, 1f, 1.17f);
        Frames(10);
        // Ten frames after the zoom call, the size has reached the call's second argument and the
        // eye's y its fourth.
        Assert.Equal(1.7f, CameraUpdate.camera2.orthographicSize, 3);
        Assert.Equal(1.17f, eye.position.y, 3);
        CameraUpdate.setUpdateNormal(10, 1.7f, 1f, 1.17f);
        Frames(10);
        Assert.Equal(2.7f, CameraUpdate.camera2.orthographicSize, 3);
        Assert.Equal(0f, eye.position.x, 3);

        CameraUpdate.setShake(2);
        Frames(5);
        Assert.Equal(-0.2f, eye.position.x, 3);
        Frames(5);
        Assert.Equal(0f, eye.position.x, 3);
        // A shake started with one argument keeps running: 110 frames in, doShake is still set, so
        // resetShake has to end it.
        Frames(100);
        Assert.True(CameraUpdate.doShake);
        CameraUpdate.resetShake();
        CameraUpdate.setShake(1, 27);
        // The second argument is the shake's length: after 27 frames it is over and the eye is
        // back at x 0.
        Frames(27);
        Assert.False(CameraUpdate.doShake);
        Assert.Equal(0f, eye.position.x, 3);

        Module_ThisGame.createFadeInOutBG("Prefabs/BlackWall");
        GameObject damage = Scenes.Picture("damage", null);
        damage.AddComponent<DamageEffect_update>();
        GameObject dot = Scenes.Part("dot", null, 1.4f, 2.6f, 0f);
        dot.AddComponent<EventScene_DotMove>();
        PositionProbe probe = dot.AddComponent<PositionProbe>();
        Frames(30);
        Assert.Equal(1.2f, Renderer("BlackWall(Clone)").color.a, 3);
        // The probe's Update saw the dot at (1, 3, 0), while its stored position after the frames
        // is its start, (1.4, 2.6, 0).
        Assert.Equal(new Vector3(1f, 3f, 0f), probe.seen);
        Assert.Equal(new Vector3(1.4f, 2.6f, 0f), dot.transform.localPosition);
        // The wait begins on the step the fade-in ends: 79 steps in all.
        Frames(48);
        Assert.NotNull(Find("BlackWall(Clone)"));
        // 30 + 48 = 78 frames leave the wall standing; the 79th removes it.
        Frames(1);
        Assert.Null(Find("BlackWall(Clone)"));
        Frames(20);
        // The damage effect lasts 30 + 49 + 20 = 99 frames and is gone after the 100th; the bool
        // test turns false once Object marks it destroyed.
        Assert.True(damage);
        Frames(1);
        Assert.False(damage);
    }

    [Fact]
    public void SaveAndLoad_ProgressAndSettingsSurviveARestart()
    {
        ThisGameGlobal.isGetTresureItems[1] = true;
        ThisGameGlobal.isAddStage_0StageOpeningEnd = true;
        ThisGameGlobal.isDisplayAddStage = true;
        ThisGameGlobal.isBestTime_003 = 95;
        ThisGameGlobal.isBGMOFF = true;
        ThisGameGlobal.isSEOFF = true;
        // Written without PlayerPrefs.Save, yet expected back after the restart, so it reaches the
        // file through the save calls.
        PlayerPrefs.SetInt("isStageCleared_10", 1);
        Module_ThisGame.setWorldNewDisplay(2);
        Module_ThisGame.saveData(0);
        Module_ThisGame.saveData(1);

        Restart();
        Module_ThisGame.loadData();
        Assert.True(ThisGameGlobal.isGetTresureItems[1]);
        Assert.False(ThisGameGlobal.isGetTresureItems[0]);
        Assert.True(ThisGameGlobal.isAddStage_0StageOpeningEnd);
        Assert.True(ThisGameGlobal.isDisplayAddStage);
        Assert.Equal(95, ThisGameGlobal.isBestTime_003);
        Assert.True(Module_ThisGame.checkStageCleared(10));
        Assert.True(Module_ThisGame.checkWorldNewDisplay(2));
        Assert.False(Module_ThisGame.checkWorldNewDisplay(3));
        Assert.True(ThisGameGlobal.isBGMOFF);
        Assert.True(ThisGameGlobal.isSEOFF);
    }

    [Fact]
    public void WorldRules_ClearsTreasuresAndTheStoryOpenTheWorlds()
    {
        Assert.True(Module_ThisGame.isWorldVisible(0));
        Assert.False(Module_ThisGame.isWorldVisible(1));
        PlayerPrefs.SetInt("isStageCleared_0", 1);
        PlayerPrefs.SetInt("isStageCleared_1", 1);
        // Stages 0 and 1 do not clear world 0; with stage 2 cleared as well, world 1 becomes
        // visible.
        Assert.False(Module_ThisGame.isWorldCleared(0));
        PlayerPrefs.SetInt("isStageCleared_2", 1);
        Assert.True(Module_ThisGame.isWorldVisible(1));
        Assert.False(Module_ThisGame.isWorldVisible(2));

        for (int i = 0; i < 4; i++)
            ThisGameGlobal.isGetTresureItems[i] = true;
        // Four treasures leave world 10 hidden; the fifth opens it.
        Assert.False(Module_ThisGame.isWorldVisible(10));
        ThisGameGlobal.isGetTresureItems[4] = true;
        Assert.True(Module_ThisGame.isWorldVisible(10));
        Assert.False(Module_ThisGame.isWorldVisible(5));
        ThisGameGlobal.isAddStage_0StageOpeningEnd = true;
        Assert.True(Module_ThisGame.isWorldVisible(5));

        for (int stage = 50; stage < 54; stage++)
            PlayerPrefs.SetInt("isStageCleared_" + stage, 1);
        // Stages 50 to 53 are not enough for world 6; stage 54 opens it.
        Assert.False(Module_ThisGame.isWorldVisible(6));
        PlayerPrefs.SetInt("isStageCleared_54", 1);
        Assert.True(Module_ThisGame.isWorldVisible(6));
    }

    [Fact]
    public void ThrownObjects_TheBoxIsMovedAwayAndTheFirewoodSendsItsCreatureOff()
    {
        EnterStageDirectly(1);
        GameEvents.doFireToBox("Stage_Box1");
        Assert.Equal(new Vector3(10f, -10f, 0f), Find("Stage_Box1").transform.position);

        Vector3 start = Find("Stage_Bunapi003B1").transform.position;
        GameEvents.doFireToMaki("Stage_Maki_Stage3_B001");
        Assert.True(Find("Stage_Bunapi003B1").GetComponent<Animator>().GetBool("isWalk"));
        Frames(60);
        // Sixty frames after doFireToMaki, the creature has walked 0.525 to the left and stopped.
        Assert.Equal(start.x - 0.525f, Find("Stage_Bunapi003B1").transform.position.x, 3);
        Assert.False(Find("Stage_Bunapi003B1").GetComponent<Animator>().GetBool("isWalk"));
    }
}
