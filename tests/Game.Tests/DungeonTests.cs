/*
 * Covers the chapter dungeon window with its difficulty switch and reward claims, and the dungeon
 * ready window with its countdown, ready, quit and team confirmation, plus a battlefield row built
 * on its own. Player state is set either by a setup callback that edits the player JSON before
 * boot or by editing server.Player afterwards, which only shows once the game asks the server
 * again. Rewards and Rows return only components under active objects, so hidden pooled rows drop
 * out of their results.
 */
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class DungeonTests : GameTest
{
    static DungenRewardItem[] Rewards()
    {
        // Only components on active objects are returned, which the second-list test relies on
        // when a pooled row is hidden.
        return PlayerLoop.FindActive("rewardGird").GetComponentsInChildren<DungenRewardItem>();
    }

    static UISpriteEx.ColorGray Gray(string path)
    {
        return PlayerLoop.FindActive(path).GetComponent<UISpriteEx>().IsGray;
    }

    /// <summary>
    /// The setup callback changes the player JSON before Boot, so the game loads the changed values
    /// on its first request.
    /// </summary>
    void OpenChapters(System.Action<JsonObject> setup = null)
    {
        Boot(setup);
        GameCenter.uIMng.SwitchToUI(GUIType.ChapterDungen);
        Frames();
    }

    [Fact]
    public void ChapterWindowShowsProgressLocksDifficultiesAndClaimsRewards()
    {
        OpenChapters();
        Assert.Equal("75%", Text("chapter0/progressGo/progressLabel"));
        Assert.Equal(UISpriteEx.ColorGray.normal, Gray("chapter0/iconSp"));
        // A locked chapter shows lockGo in place of its progress and turns its icon grey.
        Assert.True(Shown("chapter1/lockGo") && !Shown("chapter1/progressGo"));
        Assert.Equal(UISpriteEx.ColorGray.Gray, Gray("chapter1/iconSp"));

        // normalBtn brings up the hero chapter names and hides chapter3; heroBtn brings back the
        // plain names together with chapter3.
        PlayerLoop.Click("normalBtn");
        Assert.Equal("幽暗森林(英雄)", Text("chapter0/nameLabel"));
        Assert.False(Shown("chapter3"));
        PlayerLoop.Click("heroBtn");
        Assert.Equal("天空之城", Text("chapter3/nameLabel"));

        DungenRewardItem[] rewards = Rewards();
        // The first reward is already claimed, the second can be claimed and the third still needs
        // 3 of 5 clears.
        Assert.True(rewards[0].finshGo.activeSelf && !rewards[0].canGetEffect.activeSelf);
        Assert.True(rewards[1].canGetEffect.activeSelf && !rewards[1].finshGo.activeSelf);
        Assert.Equal("通关副本 3/5次", rewards[2].num.text);
        rewards[1].getRewadBtn.SendMessage("OnClick");
        RunUntil(() => rewards[1].finshGo.activeSelf);
        // Claiming the second reward leaves the server holding 150 of item 5.
        Assert.Equal(150, server.Count(5));

        PlayerLoop.Click("chapter0");
        Assert.Equal(1, GameCenter.dungeonMng.curChooseChapter.id);
        // Choosing a chapter sets curChooseChapter and asks for the DUNGEON window, of which this
        // game has none, so only the log line proves the request.
        Assert.Contains("UIMng: no window for DUNGEON", log);
        PlayerLoop.Click("shopGo");
        Assert.True(GameCenter.uIMng.GetGUI(GUIType.DUNGEONSTORE).IsOpen);
    }

    [Fact]
    public void HeroDifficultyNeedsTheDragonFunctionAtFive()
    {
        // Only function 4 is open, so the hero switch is refused with a message and CurChapterDiff
        // stays 0.
        OpenChapters(p => p["fun_open"] = new JsonArray(4));
        PlayerLoop.Click("normalBtn");
        Frames();
        Assert.Equal(0, GameCenter.dungeonMng.CurChapterDiff);
        Assert.Equal("英雄难度尚未开启", Text("msgLabel"));
    }

    [Fact]
    public void SecondRewardListShowsOnceTheFirstIsClaimedAndAFullBagRefuses()
    {
        OpenChapters(p =>
        {
            // Rewards 101 and 102 are already claimed and 12 clears are done, so the third row of
            // the first list can be claimed and leads on to the second list.
            p["dungeon"]["rewards"] = new JsonArray(101, 102);
            p["dungeon"]["times"] = 12;
        });
        // A bag of one slot makes the next claim fail on the server side.
        server.Player["bag_size"] = 1;
        Rewards()[2].getRewadBtn.SendMessage("OnClick");
        // The second list is one shorter: the pooled row past it is hidden.
        RunUntil(() => Rewards().Length == 2);
        DungenRewardItem[] rewards = Rewards();
        Assert.True(rewards[0].canGetEffect.activeSelf);
        Assert.Equal("通关副本 12/20次", rewards[1].num.text);
        rewards[0].getRewadBtn.SendMessage("OnClick");
        Frames(5);
        Assert.Equal("背包已满，请先整理背包", Text("msgLabel"));
        // The refused claim is not added: the list holds 101, 102 and the one claimed at the
        // start.
        Assert.Equal(3, GameCenter.dungeonMng.haveGetRewardList.Count);
    }

    static DGMatchPlayerUI[] Rows()
    {
        return PlayerLoop.FindActive("DUNGEONREADY/grid").GetComponentsInChildren<DGMatchPlayerUI>();
    }

    [Fact]
    public void MatchOpensTheReadyWindowWhereReadyAndQuitWork()
    {
        Boot();
        // The number after match picks the dungeon; the window opens with a 15 s wait and one row
        // per mate.
        server.Command("match 2");
        RunUntil(() => Shown("DUNGEONREADY"));
        Frames();
        Assert.Equal("[b]狼王巢穴", Text("dungeonName"));
        Assert.Equal("[b]15", Text("waitTime"));
        DGMatchPlayerUI[] rows = Rows();
        Assert.Equal(new[] { "[b]逍遥子", "[b]风清扬", "[b]任盈盈" }, System.Array.ConvertAll(rows, r => r.playerName.text));
        Assert.Equal("head_mage", rows[1].icon.spriteName);
        Assert.Equal("[b]44", rows[1].lev.text);
        // After 21 more frames at the default step the countdown reads 14.
        Frames(21);
        Assert.Equal("[b]14", Text("waitTime"));

        // Ready marks only the player's own row and hides the ready button; the other mates stay
        // not ready.
        ClickAndWait("readyBtn", () => rows[0].readyYES.gameObject.activeSelf);
        Assert.False(Shown("readyBtn") || rows[1].readyYES.gameObject.activeSelf);

        // A later match, one mate gone, while the window is open: ready again, the gone mate's row hidden.
        ((JsonArray)server.Player["dungeon"]["mates"]).RemoveAt(0);
        server.Command("match 2");
        RunUntil(() => Shown("readyBtn"));
        Assert.Equal(new[] { "[b]逍遥子", "[b]任盈盈" }, System.Array.ConvertAll(Rows(), r => r.playerName.text));
        ClickAndWait("quitBtn", () => !Shown("DUNGEONREADY"));
    }

    [Fact]
    public void QuitAsksAMemberFirstButNotTheLeader()
    {
        // A player who is in a team but not its leader must confirm quitting, because leaving
        // cancels the whole team's match.
        Boot(p => p["dungeon"]["team"]["in_team"] = true);
        RunUntil(() => GameCenter.teamMng.isInTeam);
        server.Command("match 1");
        RunUntil(() => Shown("DUNGEONREADY"));
        PlayerLoop.Click("quitBtn");
        Frames(10);
        Assert.True(Shown("DUNGEONREADY"));
        Assert.Equal("你在队伍中，退出将取消整个队伍的匹配，确定退出吗？", Text("msgLabel"));
        ClickAndWait("okBtn", () => !Shown("DUNGEONREADY"));

        // Once the player leads the team, quitting closes the window straight away with no message
        // box.
        server.Command("team leader");
        RunUntil(() => GameCenter.teamMng.isLeader);
        server.Command("match 1");
        RunUntil(() => Shown("DUNGEONREADY"));
        ClickAndWait("quitBtn", () => !Shown("DUNGEONREADY"));
        Assert.False(Shown("MessageBox(Clone)"));
    }

    [Fact]
    public void BattlefieldRowIsReadyWhenItsUidIsInTheReadyList()
    {
        Boot();
        GameCenter.battleFieldMng.BattleReadyMemList.Add(7);
        TeamMenberInfo member = new TeamMenberInfo();
        member.baseInfo = new TeamMemberBaseInfo { uid = 7, name = "令狐冲", lev = 50, prof = 3 };
        // The ready state is read when the row is built, so changing the uid to 8 afterwards
        // leaves the first row ready and gives a second row that is not.
        DGMatchPlayerUI ready = DGMatchPlayerUI.CreateNew(member, null);
        member.baseInfo.uid = 8;
        DGMatchPlayerUI notReady = DGMatchPlayerUI.CreateNew(member, null);
        Assert.Equal("[b]令狐冲", ready.playerName.text);
        // Profession 3 shows the assassin head.
        Assert.Equal("head_assassin", ready.icon.spriteName);
        Assert.True(ready.readyYES.gameObject.activeSelf && !ready.readyNO.gameObject.activeSelf);
        Assert.True(notReady.readyNO.gameObject.activeSelf && !notReady.readyYES.gameObject.activeSelf);
    }
}
