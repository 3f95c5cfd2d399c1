/*
 * Tests the world-side features after a full Boot: sand-moving tasks offered by NPCs, the world
 * map, the tip that lists item sources, and the gold box draw. Small helpers do the shared steps.
 * Sand looks up the client's task entry for an NPC id, and OpenMoveSand selects an NPC and then
 * opens the task window. FillSources builds a source tip from the first rows of the source table,
 * and Rows reads its active rows. Results are checked both in the rendered UI and in the manager
 * state the server fills in.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    static MoveSandInfo Sand(int npc)
    {
        // Returns the first task entry for the NPC, or null when the client holds none.
        return GameCenter.moveSandMng.moveSandList.Find(x => x.NpcID == npc);
    }

    void OpenMoveSand(string npc)
    {
        // The NPC is clicked before the window opens so that the window shows that NPC's task
        // config.
        PlayerLoop.Click(npc);
        GameCenter.uIMng.SwitchToUI(GUIType.MOVESAND);
        Frames();
    }

    [Fact]
    public void MoveSandShowsTimesLeftAndTierAmountsAndAcceptsTheTask()
    {
        Boot();
        OpenMoveSand("NPC_2001");
        // The times label uses colour markup and shows 3 remaining out of 5.
        RunUntil(() => Text("MOVESAND/times") == "[b][33ff1f]3[-][ff331f]/5");
        Assert.Equal("icon_exp_pill", PlayerLoop.FindActive("oneSprite1").GetComponent<UISprite>().spriteName);
        Assert.False(Shown("oneSprite2"));
        Assert.Equal(new[] { "1000", "2000", "3000", "5000", "10" }, new[] { Text("oneDes0"), Text("twoDes0"), Text("threeDes0"), Text("fourDes0"), Text("fourDes1") });
        // Accepting the task closes the window once the server's updated HasTimes value reaches
        // the client.
        ClickAndWait("MOVESAND/sureBtn", () => Sand(2001).HasTimes == 3);
        Assert.False(Shown("MOVESAND"));
    }

    [Fact]
    public void MoveSandRefusesWithNoTimesLeftAndAsksNothingForAnNpcWithoutConfig()
    {
        Boot();
        OpenMoveSand("NPC_2002");
        RunUntil(() => Sand(2002).Times == 3);
        PlayerLoop.Click("MOVESAND/sureBtn");
        // With no times left the refusal is shown as a message, and the window stays open.
        Assert.Equal("剩余次数不足", Text("msgLabel"));
        Assert.True(Shown("MOVESAND"));

        PlayerLoop.Click("MOVESAND/closeBtn");
        Frames();
        // CurMoveSandBetterID is set to 9 before opening an NPC with no config, so the later check
        // proves that lookup failure changes nothing except the log.
        GameCenter.moveSandMng.CurMoveSandBetterID = 9;
        OpenMoveSand("NPC_2099");
        Assert.Contains("搬沙表中找不到npcid为：2099 的配置", log);
        Assert.Equal(9, GameCenter.moveSandMng.CurMoveSandBetterID);
    }

    [Fact]
    public void WorldMapMarksTheCurrentSceneAndFliesToAnother()
    {
        Boot();
        GameCenter.uIMng.SwitchToUI(GUIType.WORLDMAP);
        GUIBase map = GameCenter.uIMng.GetGUI(GUIType.WORLDMAP);
        RunUntil(() => Shown("mapSpots2"));
        Assert.False(Shown("mapSpots3"));
        Assert.Equal("落霞平原", Text("mapSpots1/mapName"));
        Assert.True(Shown("mapSpots1/curSceneGo") && !Shown("mapSpots0/curSceneGo"));
        // Clicking the spot for the current scene does nothing and leaves the map open; only
        // another scene's spot starts the flight.
        PlayerLoop.Click("mapSpots1");
        Assert.True(map.IsOpen);
        ClickAndWait("mapSpots2", () => GameCenter.mainPlayerMng.MainPlayerInfo.SceneID == 100003);
        Assert.False(map.IsOpen);
    }

    static ObtainObject[] Rows()
    {
        return PlayerLoop.FindActive("ObtainTipBox(Clone)/grid").GetComponentsInChildren<ObtainObject>();
    }

    ObtainTipBox FillSources(int count)
    {
        // The tip is built straight from its prefab rather than through the window manager, so no
        // scene context is needed to open it.
        ObtainTipBox box = (Object.Instantiate(Resources.Load("GUI/ObtainTipBox")) as GameObject).GetComponent<ObtainTipBox>();
        box.FillSourceList(ConfigMng.Instance.LoadTable<SourceRefTable>().infoList.GetRange(0, count));
        return box;
    }

    [Fact]
    public void SourcesTipListsSourcesAndARowOpensItsTarget()
    {
        Boot();
        ObtainTipBox box = FillSources(4);
        // Refilling with two rows leaves two active rows, yet five ObtainObjects remain counting
        // inactive ones, so spare rows are hidden instead of destroyed.
        box.FillSourceList(ConfigMng.Instance.LoadTable<SourceRefTable>().infoList.GetRange(1, 2));
        ObtainObject[] rows = Rows();
        Assert.Equal(2, rows.Length);
        Assert.Equal(5, box.GetComponentsInChildren<ObtainObject>(true).Length);
        // rows[1] is table row 2, since the refill started at index 1.
        Assert.Equal(new[] { "副本通关", "副本", "source_dungeon" }, new[] { rows[1].obtainName.text, rows[1].obtainSysName.text, rows[1].obtainIcon.spriteName });

        // The dungeon count is changed on the server first, so reaching 7 on the client proves the
        // row's click requested fresh dungeon data.
        server.Player["dungeon"]["times"] = 7;
        rows[1].obtainBtn.SendMessage("OnClick");
        RunUntil(() => GameCenter.dungeonMng.dungenTimes == 7);
        Assert.True(Shown("ChapterDungen"));
        Assert.False(box.gameObject.activeSelf);
    }

    [Fact]
    public void SourcesTipStaysWithMessageInArenaBattlefieldCountryWarAndDungeonScenes()
    {
        Boot();
        ObtainTipBox box = FillSources(4);
        // In each of these scene types the row's click is refused: the tip stays open, a message
        // is shown, and no GOLDBOX window appears across the four attempts.
        foreach (SceneType type in new[] { SceneType.ARENA, SceneType.BATTLEFIELD, SceneType.COUNTRYWARFIELD, SceneType.DUNGEONS })
        {
            GameCenter.curGameStage.SceneType = type;
            Rows()[3].obtainBtn.SendMessage("OnClick");
            Assert.True(box.gameObject.activeSelf);
            Assert.Equal("当前场景无法前往", Text("msgLabel"));
        }
        Assert.False(Shown("GOLDBOX"));
    }

    [Fact]
    public void GoldBoxShowsPricesAndPoolsAndDrawsWithGold()
    {
        Boot();
        GameCenter.uIMng.SwitchToUI(GUIType.GOLDBOX);
        Frames();
        // A single draw costs 10000 gold and ten draws cost 90000.
        Assert.Equal("10000", Text("requestOneCoin"));
        Assert.Equal("90000", Text("requestTenCoin"));
        Assert.Equal("[ff9600]神兵碎片", Text("seniorItemGrid/ItemUI/itemName"));
        Assert.Equal(3, PlayerLoop.FindActive("itemGrid").GetComponentsInChildren<ItemUI>().Length);
        GUIBase wnd = GameCenter.uIMng.GetGUI(GUIType.GOLDBOX);
        // Closing and reopening must rebuild the pool to three items rather than add to the
        // existing ones.
        wnd.CloseUI();
        wnd.OpenUI();
        Frames();
        Assert.Equal(3, PlayerLoop.FindActive("itemGrid").GetComponentsInChildren<ItemUI>().Length);
        int stacks = GameCenter.inventoryMng.BackpackList.Count;
        ClickAndWait("requestOneBtn", () => GameCenter.inventoryMng.BackpackList.Count == stacks + 1);
        // Starting gold of 50000 minus one 10000 draw leaves 40000, which is less than the 90000
        // ten-draw, so the ten-draw is refused.
        Assert.Equal(40000, GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount);
        PlayerLoop.Click("requestTenBtn");
        RunUntil(() => Shown("msgLabel"));
        Assert.Equal("金币不足", Text("msgLabel"));
    }

    [Fact]
    public void GoldBoxDrawNeedsTwoFreeCellsAndTenDrawsEleven()
    {
        int size = 0;
        // The bag is sized to the item count plus one, leaving exactly one free cell, and gold is
        // set to 200000.
        Boot(p => { size = p["items"].AsArray().Count + 1; p["bag_size"] = size; p["gold"] = 200000; });
        GameCenter.uIMng.SwitchToUI(GUIType.GOLDBOX);
        // With only one free cell the draw costs nothing, and the bag size ends 10 larger than
        // before.
        ClickAndWait("requestOneBtn", () => GameCenter.inventoryMng.BagSumNum == size + 10);
        Assert.Equal(200000, GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount);
        // The ten-draw charges 90000 (200000 to 110000) and leaves the bag size unchanged.
        ClickAndWait("requestTenBtn", () => GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount == 110000);
        Assert.Equal(size + 10, GameCenter.inventoryMng.BagSumNum);
    }
}
