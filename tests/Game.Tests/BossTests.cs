/*
 * Drives the wild boss list, the boss settlement and the guild boss settlement windows end to end.
 * Each test boots the game, opens a window through uIMng or a server command, then steps frames
 * and reads labels and active flags by object path. Names and Tips turn the live hierarchy into
 * string arrays so whole lists compare at once, counting only active rows. Where timing matters,
 * Frames steps 0.05 s at a time, so 20 steps make one second; RunUntil waits on a condition
 * instead where a server answer must arrive first.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
    /// <summary>
    /// Looks the window up anew on every read, so after the window closes this gives null, which is
    /// what the first test checks at its end.
    /// </summary>
    static WildBossWnd Wnd => (WildBossWnd)GameCenter.uIMng.GetGUI(GUIType.WILDBOSS);

    /// <summary>
    /// Reads the named label under each active child of the grid, in child order; pooled rows that
    /// are switched off are skipped, so a shorter list than before shows up as a shorter array.
    /// </summary>
    static string[] Names(string grid, string label)
    {
        Transform t = PlayerLoop.FindActive(grid).transform;
        return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject)
            .Where(g => g.activeSelf).Select(g => g.transform.Find(label).GetComponent<UILabel>().text).ToArray();
    }

    /// <summary>
    /// Message boxes sit at the root of the scene, so scanning the root objects finds every open
    /// one; an empty array means no box is showing.
    /// </summary>
    static string[] Tips()
    {
        return PlayerLoop.RootObjects.Select(g => g.GetComponent<MessageBox>()).Where(m => m != null).Select(m => m.msgLabel.text).ToArray();
    }

    void OpenList()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSS);
        // Waiting for a non-empty boss name, not just a shown label, makes sure the boss data has
        // arrived before any test reads the window.
        RunUntil(() => Shown("WILDBOSS/bossName") && Text("WILDBOSS/bossName") != "");
    }

    [Fact]
    public void BossListShowsEveryBossSelectsTheFirstAndGoClosesIt()
    {
        Boot();
        OpenList();

        Assert.Equal(new[] { "[b]赤焰魔君", "[b]幽冥鬼王", "[b]雪域妖狐" }, Names("WILDBOSS/grid", "bossName"));
        Transform grid = PlayerLoop.FindActive("WILDBOSS/grid").transform;
        Assert.Equal("boss_chiyan", grid.GetChild(0).GetComponent<WildBossUI>().icon.spriteName);
        // Each row shows exactly one of fresh and fight, and alertObj only on the third boss, the
        // one the player has screened.
        Assert.Equal(new[] { true, false, true }, Enumerable.Range(0, 3).Select(i => grid.GetChild(i).Find("fresh").gameObject.activeSelf));
        Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(i => grid.GetChild(i).Find("fight").gameObject.activeSelf));
        Assert.Equal(new[] { false, false, true }, Enumerable.Range(0, 3).Select(i => grid.GetChild(i).Find("alertObj").gameObject.activeSelf));
        Assert.Equal("[b]烈焰峡谷", Text("WILDBOSS/place"));
        Assert.Equal("10:00 16:00 22:00", Text("WILDBOSS/time"));
        Assert.True(Shown("WILDBOSS/together") && !Shown("WILDBOSS/fight") && Shown("WILDBOSS/screenObj"));
        // Profession 1: the mage's staff is left out.
        Assert.Equal(new[] { "[ff9600]屠龙刀", "[ff00ff]首领精魄" }, Names("WILDBOSS/itemGrid", "itemName"));
        Assert.Null(Wnd.modelTexture.mainTexture);
        // 21 steps of 0.05 s give just over one second, the time the window takes before its model
        // preview texture is filled.
        Frames(21, 0.05f);
        Assert.Equal("ModelPreview", Wnd.modelTexture.mainTexture.name);

        // VIP 2: go, no teleport.
        Assert.False(Shown("WILDBOSS/transBtn"));
        Assert.True(PlayerLoop.Click("goBtn"));
        Assert.Contains("MainPlayer: 前往烈焰峡谷寻找赤焰魔君", log);
        // The window is still open 0.2 s after go and gone by 0.35 s, so it closes itself after a
        // short delay rather than at once.
        Frames(4, 0.05f);
        Assert.True(Wnd.IsOpen);
        Frames(3, 0.05f);
        Assert.Null(Wnd);
    }

    [Fact]
    public void SelectionStartsAtCheckBossAndSurvivesRefreshesAndPreviewIsAskedOncePerBoss()
    {
        Boot();
        // Setting CheckBossID before opening makes the window start on boss 20003, the third row;
        // that boss is already screened, so cancelObj shows in place of screenObj.
        GameCenter.wildBossMng.CheckBossID = 20003;
        OpenList();
        Assert.Equal("[b]雪域妖狐", Text("WILDBOSS/bossName"));
        Assert.True(Shown("WILDBOSS/cancelObj") && !Shown("WILDBOSS/screenObj"));

        Frames(21, 0.05f);
        Assert.NotNull(Wnd.modelTexture.mainTexture);
        // Clearing the texture and waiting another 1.5 s proves the preview for the same boss is
        // not asked for again.
        Wnd.modelTexture.mainTexture = null;
        Frames(30, 0.05f);
        Assert.Null(Wnd.modelTexture.mainTexture);

        Transform row = PlayerLoop.FindActive("WILDBOSS/grid").transform.GetChild(1);
        row.gameObject.SendMessage("OnClick");
        Assert.Equal("[b]幽冥鬼王", Text("WILDBOSS/bossName"));
        // Fewer drops than the boss before: the extra slot is hidden.
        Assert.Equal(new[] { "[ff00ff]首领精魄" }, Names("WILDBOSS/itemGrid", "itemName"));
        // For a boss not seen before, the preview comes back within two frames.
        Frames(2);
        Assert.NotNull(Wnd.modelTexture.mainTexture);

        ClickAndWait("screenObj", () => row.Find("alertObj").gameObject.activeSelf);
        Assert.Equal("[b]幽冥鬼王", Text("WILDBOSS/bossName"));
        Assert.True(Shown("WILDBOSS/cancelObj"));

        // Closing and reopening rebuilds the rows, so the row reference has to be fetched again
        // before clicking.
        GameCenter.uIMng.SwitchToUI(GUIType.NONE);
        Frames();
        OpenList();
        row = PlayerLoop.FindActive("WILDBOSS/grid").transform.GetChild(1);
        row.gameObject.SendMessage("OnClick");
        ClickAndWait("cancelObj", () => !row.Find("alertObj").gameObject.activeSelf);
        Assert.Equal("[b]幽冥鬼王", Text("WILDBOSS/bossName"));
        Assert.True(Shown("WILDBOSS/screenObj"));
        // 20003 was screened before the test began and 20002 was screened and then cancelled, so
        // only 20003 is left in the server's list.
        Assert.Equal(new[] { 20003 }, ((JsonArray)server.Player["wild_boss"]["screened"]).Select(x => (int)x));
    }

    [Fact]
    public void TeleportForVipThreeWaitsTwentyFiveSecondsBetweenRequests()
    {
        // At VIP 3 the window shows transBtn in place of goBtn; at the default VIP 2 it is the
        // other way round.
        Boot(p => p["vip"] = 3);
        OpenList();
        Assert.True(Shown("WILDBOSS/transBtn") && !Shown("WILDBOSS/goBtn"));

        ClickAndWait("transBtn", () => Tips().Contains("已传送到烈焰峡谷"));
        // A second request straight after the first is refused with the cooldown tip.
        Assert.True(PlayerLoop.Click("transBtn"));
        Assert.Contains("传送冷却中，请稍后再试", Tips());

        // Lowering SynchroTime by 25 lets the next request through without waiting 25 s of frames;
        // the 3.5 s of steps also let the earlier tips close, so Tips is empty before the retry.
        GameCenter.wildBossMng.SynchroTime -= 25;
        Frames(70, 0.05f);
        Assert.Empty(Tips());
        ClickAndWait("transBtn", () => Tips().Contains("已传送到烈焰峡谷"));
    }

    [Fact]
    public void BossSettlementShowsRankOrNoRankCountsDamageAndFinishesAfterThreeSeconds()
    {
        Boot();
        // The arguments are boss id, rank and damage, as the assertions below read back: boss
        // 20001, rank 3, damage 15800.
        server.Command("bosswin 20001 3 15800");
        RunUntil(() => Shown("WILDBOSSWIN/bossName"));
        Frames();
        Assert.Equal("[b]赤焰魔君", Text("WILDBOSSWIN/bossName"));
        Assert.Equal("[b]3", Text("WILDBOSSWIN/rank"));
        Assert.False(Shown("WILDBOSSWIN/noRank"));
        // The damage label counts up from zero; Substring(3) drops the "[b]" prefix, and a value
        // strictly between 0 and 15800 shows the count is still running.
        int counted = int.Parse(Text("WILDBOSSWIN/damage").Substring(3));
        Assert.InRange(counted, 1, 15799);
        Assert.Equal(new[] { "[ff9600]屠龙刀", "[ff00ff]首领精魄", "[00ff00]金币" }, Names("WILDBOSSWIN/itemGrid", "itemName"));
        // After 2 s the count has reached 15800 but winFinish is still hidden; after 25 more
        // steps, 3.25 s in all, it shows, so the finish appears at the three-second mark.
        Frames(40, 0.05f);
        Assert.Equal("[b]15800", Text("WILDBOSSWIN/damage"));
        Assert.False(Shown("WILDBOSSWIN/winFinish"));
        Frames(25, 0.05f);
        Assert.True(Shown("WILDBOSSWIN/winFinish"));

        // A later result, unranked and with less loot, while the window is open.
        server.Command("bosswin 20003 0 900");
        RunUntil(() => Text("WILDBOSSWIN/bossName") == "[b]雪域妖狐");
        Assert.Equal(new[] { "[ff00ff]首领精魄" }, Names("WILDBOSSWIN/itemGrid", "itemName"));
        Assert.True(Shown("WILDBOSSWIN/noRank") && !Shown("WILDBOSSWIN/rank"));

        Assert.True(PlayerLoop.Click("qiutBtn"));
        Frames();
        Assert.False(Shown("WILDBOSSWIN"));

        // The same result sent again after quitting opens the window afresh with the same content.
        server.Command("bosswin 20003 0 900");
        RunUntil(() => Shown("WILDBOSSWIN/bossName"));
        Frames();
        Assert.Equal("[b]雪域妖狐", Text("WILDBOSSWIN/bossName"));
        Assert.True(Shown("WILDBOSSWIN/noRank") && !Shown("WILDBOSSWIN/rank"));
    }

    [Fact]
    public void GuildBossSettlementShowsLootFinishesAfterThreeSecondsAndQuitCloses()
    {
        Boot();
        server.Command("guildbosswin 30001");
        RunUntil(() => Shown("GUILDKILLBOSSWIN/bossName"));
        Frames();
        Assert.Equal("[b]镇帮神兽", Text("GUILDKILLBOSSWIN/bossName"));
        // Reads itemCount rather than itemName, so the array holds the stack sizes of the two
        // drops.
        Assert.Equal(new[] { "200", "10" }, Names("GUILDKILLBOSSWIN/itemGrid", "itemCount"));
        // 2.5 s is not yet enough for winFinish; at 3.25 s it shows.
        Frames(50, 0.05f);
        Assert.False(Shown("GUILDKILLBOSSWIN/winFinish"));
        Frames(15, 0.05f);
        Assert.True(Shown("GUILDKILLBOSSWIN/winFinish"));
        server.Command("guildbosswin 20003");
        RunUntil(() => Text("GUILDKILLBOSSWIN/bossName") == "[b]雪域妖狐");
        Assert.Equal(new[] { "2" }, Names("GUILDKILLBOSSWIN/itemGrid", "itemCount"));

        Assert.True(PlayerLoop.Click("sureBtn"));
        Frames();
        Assert.False(Shown("GUILDKILLBOSSWIN"));
        // After sureBtn the window is gone from uIMng, not just hidden.
        Assert.Null(GameCenter.uIMng.GetGUI(GUIType.GUILDKILLBOSSWIN));
    }
}
