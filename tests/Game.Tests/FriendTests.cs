/*
 * Checks the encounter history window and the friend window's history and blacklist rows against
 * the server's player data. Row turns a row into "name:marks", listing which of the known child
 * marks are visible in the hierarchy, so a whole window compares as one string array. Clicks go
 * through SendMessage to the same handlers the UI uses, and the tests wait on myFriendMng until
 * the server's answer has been applied before reading the rows again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FriendTests : GameTest
{
    /// <summary>
    /// Child object names whose visibility sums up a row's state; Row lists them in this order.
    /// </summary>
    static readonly string[] marks = { "hasAdd", "addLab", "praiseLab", "addBtn", "praiseBtn", "hasPraise", "enemyObj" };

    /// <summary>The row's name and the marks it shows, e.g. "紫烟:addLab addBtn".</summary>
    static string Row(HistorySingle row)
    {
        // Searching with inactive objects included finds every mark even when hidden, and First
        // throws if a row lacks one; activeInHierarchy counts a mark under a hidden parent as
        // hidden.
        IEnumerable<string> shown = marks.Where(m => row.GetComponentsInChildren<Transform>(true).First(t => t.name == m).gameObject.activeInHierarchy);
        return row.personName.text.Substring(3) + ":" + string.Join(" ", shown);
    }

    static HistorySingle[] Rows()
    {
        Transform grid = PlayerLoop.FindActive("historygrid").transform;
        // Only active rows are taken, so pooled rows that are switched off are left out.
        return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).GetComponent<HistorySingle>()).Where(r => r.gameObject.activeSelf).ToArray();
    }

    static string[] Shown()
    {
        return Rows().Select(Row).ToArray();
    }

    static void Click(Component c)
    {
        // DontRequireReceiver means an object without an OnClick handler is not treated as an
        // error.
        c.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    }

    [Fact]
    public void HistoryWindowListsEncountersNewestFirstWithMarksByStateFriendPraiseAndOnline()
    {
        Boot();
        GameCenter.uIMng.SwitchToUI(GUIType.HISTORYITEMS);
        Frames();

        Assert.Equal(new[]
        {
            "青衣:hasAdd praiseLab praiseBtn",   // friend, online, not praised
            "铁牛:enemyObj",                     // enemy, not a friend
            "紫烟:addLab addBtn",                // added me, not a friend
            "白露:hasAdd praiseLab hasPraise",   // friend, praised
            "墨竹:praiseLab addBtn",             // praised me, not a friend
        }, Shown());
        // Rows()[0] is the newest encounter.
        Assert.Equal("[b]2024-05-03 20:40", Rows()[0].time.text);
    }

    [Fact]
    public void RowButtonsAndAddAllAskTheServerAndRedraw()
    {
        Boot();
        GameCenter.uIMng.SwitchToUI(GUIType.HISTORYITEMS);
        Frames();
        HistorySingle[] rows = Rows();

        // The row objects fetched before the click still show the redrawn state afterwards, so the
        // window updates its rows in place.
        Click(rows[2].addBtn);
        RunUntil(() => GameCenter.myFriendMng.CheckPlayerIsMyFriends("紫烟"));
        // A new friend who added me can be praised at once.
        Assert.Equal("紫烟:hasAdd addLab praiseBtn", Row(rows[2]));

        Click(rows[0].praiseBtn);
        RunUntil(() => GameCenter.myFriendMng.CheckPlayerIsPraiseByName("青衣"));
        Assert.Equal("青衣:hasAdd praiseLab hasPraise", Row(rows[0]));

        // Adding all skips the enemy and turns the two strangers into friends; 墨竹 is offline, so
        // no praise button shows for her.
        ClickAndWait("addAllHisBtn", () => GameCenter.myFriendMng.CheckPlayerIsMyFriends("墨竹"));
        Assert.Equal(new[]
        {
            "青衣:hasAdd praiseLab hasPraise",
            "铁牛:enemyObj",                     // an enemy is not added
            "紫烟:hasAdd addLab praiseBtn",
            "白露:hasAdd praiseLab hasPraise",
            "墨竹:hasAdd praiseLab",             // a friend offline can't be praised
        }, Shown());
    }

    [Fact]
    public void RowsAreReusedWhenTheListChanges()
    {
        Boot();
        GameCenter.uIMng.SwitchToUI(GUIType.HISTORYITEMS);
        Frames();
        HistorySingle[] before = Rows();

        // A new encounter is added on the server; it becomes row 0, marked as an enemy.
        server.Command("meet 金蝉 2");
        RunUntil(() => Rows().Length == 6);

        HistorySingle[] after = Rows();
        // The first five row objects are the same ones as before, now showing data moved down by
        // one, and a single new child is added for the sixth row.
        Assert.Equal(before, after.Take(5));
        Assert.Equal(new[] { "金蝉:enemyObj", "青衣:hasAdd praiseLab praiseBtn", "铁牛:enemyObj" }, after.Take(3).Select(Row));
        Assert.Equal(6, PlayerLoop.FindActive("historygrid").transform.childCount);
    }

    [Fact]
    public void FriendWindowHistoryRowReadsStatesAndGivesItsInfoToTheCallback()
    {
        Boot();
        Transform list = new GameObject("list").transform;
        List<object> clicked = new List<object>();
        UIEventListener.VoidDelegate callback = go => clicked.Add(UIEventListener.Get(go).parameter);
        FDictionary history = GameCenter.myFriendMng.HistoryDictionary;
        string[] names = { "紫烟", "青衣", "白露", "铁牛", "墨竹" };
        // Rows built through CreateNewHistory are placed under a plain object, apart from the
        // history window.
        HistorySingle[] rows = names.Select(n => HistorySingle.CreateNewHistory(new MyFriendsInfo((HistoryData)history[n]), list, callback)).ToArray();

        Assert.Equal(new[]
        {
            "紫烟:addLab addBtn",
            "青衣:hasAdd praiseLab praiseBtn",
            "白露:hasAdd praiseLab hasPraise",
            "铁牛:enemyObj",
            "墨竹:addBtn",                       // this list shows no praise mark for a stranger
        }, rows.Select(Row));

        MyFriendsInfo info = new MyFriendsInfo((HistoryData)history["青衣"]);
        rows[1].HistorySetData(info, callback);
        // Clicking the row passes what HistorySetData stored as the listener's parameter, here the
        // MyFriendsInfo given to it.
        Click(rows[1].historyObj.transform);
        Assert.Equal(new object[] { info }, clicked);

        Click(rows[0].addBtn);
        RunUntil(() => GameCenter.myFriendMng.CheckPlayerIsMyFriends("紫烟"));
    }

    [Fact]
    public void BlacklistRowShowsTheServersPlayerAndKeepsTheIconOfAnUnknownProfession()
    {
        Boot();
        // The blacklist is filled from the server after boot and holds a single entry.
        RunUntil(() => GameCenter.myFriendMng.blackList.Count == 1);
        BlacklistData data = GameCenter.myFriendMng.blackList[0];
        List<object> clicked = new List<object>();
        UIEventListener.VoidDelegate callback = go => clicked.Add(UIEventListener.Get(go).parameter);
        MyFriendsInfo info = new MyFriendsInfo(data);

        BlackListSingle row = BlackListSingle.CreateNewBlackList(info, new GameObject("list").transform, callback);

        Assert.Equal("[b]恶霸", row.playerName.text);
        Assert.Equal("[b]52", row.lv.text);
        Assert.Equal("head_mage", row.icon.spriteName);
        Click(row.blackListObj.transform);
        Assert.Equal(new object[] { info }, clicked);

        // Profession 99 has no entry in the role table, so the icon keeps head_mage and a message
        // is logged, while the level still updates to 53.
        data.blackListProp = 99;
        data.blackListLev = 53;
        row.BlackListSetData(data, callback);
        Click(row.blackListObj.transform);
        Assert.Equal("[b]53", row.lv.text);
        Assert.Equal("head_mage", row.icon.spriteName);
        Assert.Contains("角色表中找不到id为：99 的配置", log);
        // After BlackListSetData the click hands over the BlacklistData itself, not the
        // MyFriendsInfo of the first binding.
        Assert.Equal(new object[] { info, data }, clicked);
    }
}
