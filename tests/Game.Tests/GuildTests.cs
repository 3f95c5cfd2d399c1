/*
 * Checks the guild dungeon player window and the hero killer window against the server's player
 * data. The player tests read rows by name, bind a separate copy of the row prefab to single
 * players with SetDataApply, and check both the window and the server's guild_call list after each
 * click. The hero killer tests wait for the window's own server request, then check each monster's
 * grey, finish and lock marks, the reload, the shop and what happens to the next-window setting.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class GuildTests : GameTest
{
    GuildDungeonPlayerWnd OpenPlayers()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.GUILDDUNGEONPLAYER);
        Frames();
        return (GuildDungeonPlayerWnd)GameCenter.uIMng.GetGUI(GUIType.GUILDDUNGEONPLAYER);
    }

    static GuildDungeonPartPlayerUI Row(GuildDungeonPlayerWnd wnd, string name)
    {
        // Finds a row by its exact shown name; gives null when no row matches, which is how a quit
        // player's absence is checked.
        return wnd.grid.GetComponentsInChildren<GuildDungeonPartPlayerUI>().FirstOrDefault(r => r.playerName.text == name);
    }

    static GuildNewDungeonData Data(ulong uid)
    {
        // Reads the player straight from MyGuildInfo; the waits after kick and refuse rely on this
        // giving null once the uid is gone.
        return GameCenter.guildMng.MyGuildInfo.DungeonPlayerDic[uid] as GuildNewDungeonData;
    }

    [Fact]
    public void DungeonPlayersShowOwnRowWithQuitOthersWithPostAndRedrawAfterQuit()
    {
        Boot();
        GuildDungeonPlayerWnd wnd = OpenPlayers();

        Assert.Equal("3", Text("playerNumLab"));
        GuildDungeonPartPlayerUI own = Row(wnd, "逍遥子");
        // Only the player's own row offers quit, and it shows no guild post.
        Assert.True(own.quitBtn.activeSelf);
        Assert.False(own.guildPlayerLev.gameObject.activeSelf);
        GuildDungeonPartPlayerUI leader = Row(wnd, "风清扬");
        // Level, power, head icon and guild post of the leader's row, in that order.
        Assert.Equal(new[] { "52", "18600", "head_mage", "会长" }, new[] { leader.levLab.text, leader.gsLab.text, leader.playerIcon.spriteName, leader.guildPlayerLev.text });
        Assert.False(leader.quitBtn.activeSelf);
        // teamObj shows for accepted members and waitObj for applicants still waiting.
        Assert.True(leader.teamObj.activeSelf && !leader.waitObj.activeSelf);
        GuildDungeonPartPlayerUI applicant = Row(wnd, "燕南天");
        Assert.True(applicant.waitObj.activeSelf && !applicant.teamObj.activeSelf);
        Assert.Equal("成员", applicant.guildPlayerLev.text);

        // Quitting takes the count from 3 to 2, removes the own row and removes the player from
        // the server's list.
        ClickAndWait("quitBtn", () => Text("playerNumLab") == "2");
        Assert.Null(Row(wnd, "逍遥子"));
        Assert.Equal(2, ((JsonArray)server.Player["guild_call"]["players"]).Count);
    }

    [Fact]
    public void ApplicantRowAgreesRefusesAndKicksOnlyForTheCaller()
    {
        Boot();
        GuildDungeonPlayerWnd wnd = OpenPlayers();
        // A copy of the prefab named applyRow, so clicks can address its buttons by path.
        GuildDungeonPartPlayerUI row = Object.Instantiate(wnd.playerPrefab);
        row.name = "applyRow";
        row.gameObject.SetActive(true);

        // 10001 shows none of the three buttons.
        row.SetDataApply(Data(10001));
        Assert.False(row.agreeBtn.activeSelf || row.refuseBtn.activeSelf || row.kickBtn.activeSelf);

        // The caller is another player: kicking only tells 435.
        row.SetDataApply(Data(10002));
        Assert.True(row.kickBtn.activeSelf && !row.agreeBtn.activeSelf && !row.refuseBtn.activeSelf);
        ClickAndWait("applyRow/kickBtn", () => Shown("MessageTip(Clone)"));
        Assert.Equal("只有发起召集的玩家才能踢人", Text("MessageTip(Clone)/msgLabel"));
        // The refused kick leaves the server's list at three players.
        Assert.Equal(3, ((JsonArray)server.Player["guild_call"]["players"]).Count);

        // Makes 10001 the caller and adds a waiting applicant 10004, so the rows below show agree
        // and refuse for applicants who are waiting.
        server.Player["guild_call"]["call_uid"] = 10001;
        ((JsonArray)server.Player["guild_call"]["players"]).Add(JsonNode.Parse("{\"uid\":10004,\"name\":\"小鱼儿\",\"lev\":30,\"gs\":5000,\"prof\":1,\"state\":false,\"post\":4}"));
        row.SetDataApply(Data(10003));
        Assert.True(row.agreeBtn.activeSelf && row.refuseBtn.activeSelf && !row.kickBtn.activeSelf);
        // Agreeing sets the applicant's state to true.
        ClickAndWait("applyRow/agreeBtn", () => Data(10003).state);

        row.SetDataApply(Data(10003));
        ClickAndWait("applyRow/kickBtn", () => Data(10003) == null);
        row.SetDataApply(Data(10004));
        ClickAndWait("applyRow/refuseBtn", () => Data(10004) == null);
        // 10003 was kicked and 10004 refused, so of the four players on the server 10002 and 10001
        // remain, and the count shows 2.
        Assert.Equal("2", Text("playerNumLab"));
        Assert.Equal(new ulong[] { 10002, 10001 }, ((JsonArray)server.Player["guild_call"]["players"]).Select(p => (ulong)p["uid"]));
    }

    static HeroKillerMonsterUI Monster(int id)
    {
        return PlayerLoop.FindActive("monster" + id).GetComponent<HeroKillerMonsterUI>();
    }

    static void AssertMarks(int id, UISpriteEx.ColorGray gray, bool dead)
    {
        // A dead monster shows its finish icon and path and hides its lock and process path; a
        // living one does the opposite, and greying is checked apart from both.
        HeroKillerMonsterUI m = Monster(id);
        Assert.Equal(gray, m.monsterIcon.IsGray);
        Assert.Equal(new[] { dead, !dead, dead, !dead },
            new[] { m.finistIcon.gameObject.activeSelf, m.lockIcon.gameObject.activeSelf, m.finishPath.activeSelf, m.processPath.activeSelf });
    }

    [Fact]
    public void HeroKillerShowsMonstersReloadsOpensAccessAndShop()
    {
        Boot();
        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER);
        RunUntil(() => Text("HEROKILLER/killCount") == "2/5");

        Assert.Equal("1", Text("HEROKILLER/process"));
        // Monster 1 is dead and grey, 3 is alive and not grey, 4 is alive but grey.
        AssertMarks(1, UISpriteEx.ColorGray.Gray, true);
        AssertMarks(3, UISpriteEx.ColorGray.No, false);
        AssertMarks(4, UISpriteEx.ColorGray.Gray, false);
        Assert.Equal("hero_head_4", Monster(4).monsterIcon.spriteName);
        Assert.True(Shown("heroChallengeBtn") && Shown("heroChallengeLabel"));

        // Clicking a monster opens the access panel with that monster's head.
        Assert.True(PlayerLoop.Click("monster2"));
        Assert.Equal("hero_head_2", PlayerLoop.FindActive("accessUI/monsterIcon").GetComponent<UISprite>().spriteName);

        // Reloading resets the kills to 0/5; monster 1 is no longer dead and monster 3 turns grey.
        ClickAndWait("reloadBtn", () => Text("HEROKILLER/killCount") == "0/5");
        Assert.Equal("0", Text("HEROKILLER/process"));
        AssertMarks(1, UISpriteEx.ColorGray.No, false);
        AssertMarks(3, UISpriteEx.ColorGray.Gray, false);

        Assert.True(PlayerLoop.Click("shopBtn"));
        Assert.True(GameCenter.uIMng.GetGUI(GUIType.HEROMALL).IsOpen);

        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER);
        // Switching to NONE after a next window was set leaves NextWndType at NONE, not at
        // HEROMALL.
        InventoryUtility.SetNextWndType(GUIType.HEROMALL, SubGUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.NONE);
        Assert.Equal(GUIType.NONE, InventoryUtility.NextWndType);
    }

    [Fact]
    public void HeroKillerHidesTheChallengeWhenNoneIsLeft()
    {
        Boot();
        // The challenge count is set to 0 only on the server, so the window opens still showing
        // the button until its own request returns.
        server.Player["hero_killer"]["challenge_times"] = 0;
        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER);
        Assert.True(Shown("heroChallengeBtn"));

        // The window's own request brings the answer with no challenge left.
        RunUntil(() => !Shown("heroChallengeBtn") && !Shown("heroChallengeLabel"));
        Assert.Equal("2/5", Text("HEROKILLER/killCount"));
    }
}
