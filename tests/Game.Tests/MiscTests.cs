/*
 * Drives several small UI components through GameTest's frame loop and test server, checking what
 * they draw and how they hook into events. Each test builds its objects from GUI prefabs or bare
 * GameObjects and fills them through the component's own setters. It then advances frames and
 * reads labels, sprites, fill amounts and positions. Two tests use reflection to read private
 * event fields after Object.Destroy, which shows that the component unsubscribed. The last test
 * points persistent data at a throwaway folder and restores it in finally.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MiscTests : GameTest
{
    static GameObject Load(string prefab)
    {
        return (GameObject)Object.Instantiate(Resources.Load("GUI/" + prefab));
    }

    /// <summary>
    /// Builds a player whose equipment list holds one PREVIEW entry per id, in the order given; the
    /// ActorData is left at its defaults.
    /// </summary>
    static PlayerBaseInfo Wearing(params int[] ids)
    {
        return new PlayerBaseInfo(new ActorData(), new List<int>(ids).ConvertAll(id => new EquipmentInfo(id, EquipmentBelongTo.PREVIEW)));
    }

    [Fact]
    public void SuitTipShowsEachWornSetOnceInPooledRowsAndItsButtonHidesIt()
    {
        GameObject tip = Load("SuitTipOpc");
        SuitTipOpc opc = tip.GetComponent<SuitTipOpc>();

        // Two pieces of set 1, one of set 2, a ring of no set.
        opc.ShowSuitNow(Wearing(12001, 12002, 12003, 12004));
        // One frame lets the tip build its rows before the table is read.
        Frames();

        Transform table = opc.table.transform;
        // Two rows result: set 1 with 2 of 4 pieces, then set 2 with 1 of 3. The ring adds no row,
        // and the second row is placed at y -100.
        Assert.Equal(2, table.childCount);
        Assert.Equal("烈焰套装", Text("table/suitSingle(Clone)/suitName"));
        Assert.Equal("2/4", table.GetChild(0).GetComponent<SuitSingleOpc>().suitNum.text);
        Assert.Equal("玄冰套装", table.GetChild(1).GetComponent<SuitSingleOpc>().suitName.text);
        Assert.Equal("1/3", table.GetChild(1).GetComponent<SuitSingleOpc>().suitNum.text);
        Assert.Equal(-100f, table.GetChild(1).localPosition.y);

        // Showing again with only set 2 reuses the pool: row 0 now holds set 2 and row 1 is
        // deactivated, not destroyed, so childCount stays 2.
        opc.ShowSuitNow(Wearing(12003, 12004));
        Frames();

        Assert.Equal(2, table.childCount);
        Assert.Equal("玄冰套装", table.GetChild(0).GetComponent<SuitSingleOpc>().suitName.text);
        Assert.False(table.GetChild(1).gameObject.activeSelf);

        PlayerLoop.Click("displayBtn");
        Assert.False(tip.activeSelf);
    }

    /// <summary>
    /// Shared setup for the skill-button tests. It waits until the inventory manager holds three
    /// equipment entries before creating the button, so the button starts from the loaded
    /// equipment, then runs one frame for its start-up.
    /// </summary>
    TreatmentItem SkillButton()
    {
        Boot();
        RunUntil(() => GameCenter.inventoryMng.EquipDictionary.Count == 3);
        TreatmentItem item = Load("TreatmentItem").GetComponent<TreatmentItem>();
        Frames();
        return item;
    }

    [Fact]
    public void SkillButtonCoolsDownFromItsRuneLevelAndEndsHidden()
    {
        TreatmentItem item = SkillButton();
        // Level 2 of rune 101 with no cooldown from the server. It reads back a CurTime of 6,
        // where level 1 of the same rune in the next test cools for 10.
        item.FillInfo(new SkillInfo(2, 101), new AbilityInstance(false, 0f));
        Frames(5);

        Assert.Equal("skill_rune_fire", item.SkillIcon.spriteName);
        Assert.False(Shown("CoolingMask"));

        item.EnterCooling();
        Frames();
        Assert.Equal(1f, item.CoolingMask.fillAmount);
        Assert.True(Shown("TimeLable"));

        // The asserted points put the 6-second cooldown at 120 frames, which works out to 0.05 per
        // frame. After 61 frames half the mask is left and the label reads 3; after 119 the mask
        // is still up, and on the 120th it hides.
        Frames(60);
        Assert.Equal(0.5f, item.CoolingMask.fillAmount, 3);
        Assert.Equal("3", Text("TimeLable"));

        Frames(58);
        Assert.True(Shown("CoolingMask"));
        Frames();
        Assert.False(Shown("CoolingMask"));
        Assert.False(Shown("TimeLable"));
        Assert.False(item.IsDown);
        Assert.Equal(6f, item.CurTime);

        // Silencing grays the icon and lifting it restores the normal color.
        item.DoSetSilent(true);
        Assert.Equal(UISpriteEx.ColorGray.Gray, item.SkillIcon.IsGray);
        item.DoSetSilent(false);
        Assert.Equal(UISpriteEx.ColorGray.normal, item.SkillIcon.IsGray);
    }

    [Fact]
    public void ServerConfirmedAbilityCountsDownItsRestAtOnce()
    {
        TreatmentItem item = SkillButton();
        // An instance the server marks as cooling with 2.5 left starts the mask at 2.5 / 10 = 0.25
        // instead of full. At 0.05 per frame those 2.5 seconds end on the 50th frame: the mask is
        // still shown after 49 and hidden after 50.
        item.FillInfo(new SkillInfo(1, 101), new AbilityInstance(true, 2.5f));
        Frames();

        Assert.Equal(0.25f, item.CoolingMask.fillAmount, 3);
        Frames(48);
        Assert.True(Shown("CoolingMask"));
        Frames();
        Assert.False(Shown("CoolingMask"));
        Assert.Equal(10f, item.CurTime);
    }

    [Fact]
    public void WornBadgeReplacesTheRuneIconWhenPutOn()
    {
        TreatmentItem item = SkillButton();
        item.FillInfo(new SkillInfo(1, 102), new AbilityInstance(false, 0f));
        Assert.Equal("skill_rune_ice", item.SkillIcon.spriteName);

        // The equip command reaches the button only through the inventory manager's update, so the
        // test polls until the badge sprite appears.
        server.Command("equip 12005");
        RunUntil(() => item.SkillIcon.spriteName == "icon_badge_brave");

        // Refilling with another rune keeps the badge, so a worn badge outranks the rune icon.
        item.FillInfo(new SkillInfo(1, 101), new AbilityInstance(false, 0f));
        Assert.Equal("icon_badge_brave", item.SkillIcon.spriteName);

        // A destroyed button leaves the managers' events.
        Object.Destroy(item.gameObject);
        Frames();
        // Reads the private event's backing delegate; null means no handler is left on it once the
        // button is gone.
        Assert.Null(typeof(InventoryMng).GetField("OnEquipUpdate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GameCenter.inventoryMng));
    }

    [Fact]
    public void TeamMateMarkerFollowsScaledPositionUntilDestroyed()
    {
        TeamMapInfo mate = new TeamMapInfo();
        GameObject marker = new GameObject("marker");
        TeamMateMapPoint point = marker.AddComponent<TeamMateMapPoint>();
        point.SetTarget(mate);
        point.SetRate(0.5f, 0.25f);

        // SetRate scales x by 0.5 and y by 0.25, so (100, 40) becomes (50, 10) and (-20, 8)
        // becomes (-10, 2). No frame runs in between, so the marker moves inside UpdatePosition
        // itself.
        mate.UpdatePosition(100f, 40f);
        Assert.Equal(new Vector3(50f, 10f, 0f), marker.transform.localPosition);
        mate.UpdatePosition(-20f, 8f);
        Assert.Equal(new Vector3(-10f, 2f, 0f), marker.transform.localPosition);

        Object.Destroy(marker);
        // Unity destroys objects at the end of the frame, so one frame runs before the event field
        // is checked.
        Frames();
        Assert.Null(typeof(TeamMapInfo).GetField("OnPositionUpdate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(mate));
    }

    [Fact]
    public void MemoryTestUnpacksThePlatformArchiveThenSwitchesScenesInTurn()
    {
        // A fresh folder per run keeps unpacked files from an earlier run from satisfying the
        // assertions.
        string dir = Path.Combine(Path.GetTempPath(), "misc-tests-" + System.Guid.NewGuid().ToString("N"));
        PlayerLoop.PersistentDataPath = dir;
        try
        {
            GameObject go = new GameObject("MemoryTest");
            MemoryTest test = go.AddComponent<MemoryTest>();
            test.sceneLoad = go.AddComponent<SceneLoadUtil>();
            test.cameraXX = new GameObject("camera").AddComponent<Camera>();
            GameObject other = new GameObject("other");

            // Click returns false until a button with that label is active, so RunUntil retries
            // it. The assertions that follow show the archive was fully unpacked by the time the
            // click landed.
            RunUntil(() => PlayerLoop.Click("传 送"));

            Assert.Equal(1f, go.GetComponent<UnpackZip>().Progress);
            Assert.True(File.Exists(Path.Combine(dir, "Standalone", "Scene", "building_11.texture")));
            // Only the top level of the folder is searched: the archive is gone after unpacking.
            Assert.Empty(Directory.GetFiles(dir, "*.zip"));

            RunUntil(() => SceneManager.GetActiveScene().name == "s_f_01_01");
            // Unity's bool conversion is false for a destroyed object, so the scene change removed
            // the other object but kept cameraXX.
            Assert.False(other);
            Assert.True(test.cameraXX);
            RunUntil(() => PlayerLoop.Click("传 送"));
            RunUntil(() => SceneManager.GetActiveScene().name == "s_c_001");
            RunUntil(() => PlayerLoop.Click("传 送"));
            RunUntil(() => SceneManager.GetActiveScene().name == "s_f_01_01");
            // No line logged during the three switches may contain either marker text.
            Assert.DoesNotContain(log, l => l.Contains("null") || l.Contains("为空"));
            // A scene file that is missing: the button comes back all the same.
            File.Delete(Path.Combine(dir, "Standalone", "Scene", "s_c_001.object"));
            RunUntil(() => PlayerLoop.Click("传 送"));
            RunUntil(() => PlayerLoop.Click("传 送"));
        }
        finally
        {
            // Resetting the path before deleting means later tests no longer point at the removed
            // folder.
            PlayerLoop.PersistentDataPath = null;
            Directory.Delete(dir, true);
        }
    }
}
