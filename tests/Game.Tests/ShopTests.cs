/*
 * Drives the mall windows through clicks against the test server and reads back labels, message
 * boxes and the server's player state. Open switches to a shop window and waits for its first row
 * to be selected. Buy runs the row, confirm and OK steps, then waits for a sign from the caller
 * that the purchase landed. Said counts live message boxes with an exact text, so an expected
 * count of 1 also catches duplicate tips. Refused goes around the client's own checks to show that
 * the server rejects the same purchases.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    void Open(GUIType type)
    {
        Boot();
        GameCenter.uIMng.SwitchToUI(type);
        // A non-empty name label means the list has arrived and the first row is selected.
        RunUntil(() => Shown("mallItem0") && Text("nameLab") != "");
    }

    static int Said(string text)
    {
        // Counts root objects that carry a MessageBox with exactly this text; the null check skips
        // destroyed entries.
        return PlayerLoop.RootObjects.Count(g => g != null && g.GetComponent<MessageBox>() != null && g.GetComponent<MessageBox>().msgLabel.text == text);
    }

    /// <summary>
    /// Once the client's own tips are gone, sends a request the server refuses, then waits for a
    /// list asked after it.
    /// </summary>
    void Refused(int mall, int cell)
    {
        // Waiting until no message box is left means any box counted afterwards came from the
        // server's answer.
        RunUntil(() => !PlayerLoop.RootObjects.Any(g => g != null && g.GetComponent<MessageBox>() != null));
        int lists = 0;
        // The handler counts every mall list that arrives.
        GameCenter.mallMng.OnRefreshMallEvent += m => lists++;
        GameCenter.mallMng.C2S_BuyItem(mall, cell, 1);
        GameCenter.mallMng.C2S_AskRefresh(2007, mall);
        RunUntil(() => lists > 0);
    }

    int State(string key)
    {
        // Takes the same lock as the bag-size write in FullBagStopsThePurchase.
        lock (server) return (int)server.Player[key];
    }

    void Buy(string row, System.Func<bool> done)
    {
        PlayerLoop.Click(row);
        PlayerLoop.Click("confirmBtn");
        // One frame lets the confirmation box appear before its OK button is clicked.
        Frames();
        ClickAndWait("okBtn", done);
    }

    [Fact]
    public void MainShopListsTheTabAndBuysTheSelectedRow()
    {
        Open(GUIType.MAINMALL);
        Assert.True(Shown("vipCover"));
        PlayerLoop.Click("vipCover");
        Assert.Equal(1, Said("VIP5级才能购买"));
        // The first row is selected: a discounted sword for the player's profession (the staff of
        // another profession is left out).
        Assert.Equal("[b][ff00ff]玄铁剑", Text("nameLab"));
        Assert.Equal("[b][ff00ff]战士紫色武器", Text("qualityLab"));
        Assert.Equal("[b]100", Text("oriPriceLab"));
        Assert.Equal("[b]80", Text("discountLab"));
        Assert.Equal("[b]80", Text("totalPrizeLab"));
        Assert.True(Shown("noLimitLab"));
        // No sixth row is active, so this tab lists five rows.
        Assert.Null(PlayerLoop.FindActive("mallItem5"));

        PlayerLoop.Click("toggles2");
        RunUntil(() => Text("nameLab") == "[b][00b4ff]红宝石");
        Assert.Equal("[b]18", Text("discountLab"));

        PlayerLoop.Click("toggles0");
        RunUntil(() => Text("nameLab") == "[b][ff00ff]玄铁剑");
        PlayerLoop.Click("mallItem1");
        // Row 1 sells at full price, so the original-price group is hidden.
        Assert.Equal("[b][FF0000]法师蓝色防具", Text("qualityLab"));
        Assert.False(Shown("oricostIcon"));
        PlayerLoop.Click("addBtn");
        PlayerLoop.Click("confirmBtn");
        // Two at 50 each make the 100 bound diamonds the prompt names.
        Assert.Equal(1, Said("确定花费[b]100绑定元宝购买吗？"));
        // Row 1 had 5 left, so buying 2 leaves 3, and the selection stays on row 1.
        ClickAndWait("okBtn", () => Text("timesLab") == "[b][ff1323]3");
        Assert.Equal("[b][00b4ff]锁子甲", Text("nameLab"));
        // The 100 came out of bind_diamond alone, leaving diamond at 300.
        Assert.Equal(0, State("bind_diamond"));
        Assert.Equal(300, State("diamond"));
        Assert.Equal(2, GameCenter.inventoryMng.GetNumberByID(2003));
        // A discounted row after a full-price one shows its original price again.
        PlayerLoop.Click("mallItem0");
        Assert.Equal("[b]100", Text("oricostIcon/oriPriceLab"));
    }

    [Fact]
    public void DungeonShopPaysInCoinsAndCloses()
    {
        Open(GUIType.DUNGEONSTORE);
        Assert.Equal("100", Text("moneyNum"));
        Assert.Equal("[00b4ff]副本币", Text("coin/ItemUI/itemName"));
        // Row 1 costs 10 of the 100 coins, discounted from 20, and has 2 purchases left.
        Buy("mallItem1", () => Text("moneyNum") == "90");
        Assert.Equal("[b]20", Text("oricostIcon/oriPriceLab"));
        Assert.Equal("[b][ff1323]2", Text("timesLab"));
        PlayerLoop.Click("DUNGEONSTORE/closeBtn");
        Frames();
        // Closing removes the window from the UI manager as well as hiding it.
        Assert.Null(GameCenter.uIMng.GetGUI(GUIType.DUNGEONSTORE));
        Assert.False(Shown("DUNGEONSTORE"));
    }

    [Fact]
    public void HeroShopPaysInSoulsFromTheBag()
    {
        Open(GUIType.HEROMALL);
        Assert.Equal("50", Text("moneyNum"));
        Assert.Equal("[ff00ff]英雄之魂", Text("soul/ItemUI/itemName"));
        // The bag count drops from 50 to 45 for row 0, and item 2102 arrives.
        Buy("mallItem0", () => Text("moneyNum") == "45");
        Assert.Equal(1, GameCenter.inventoryMng.GetNumberByID(2102));
    }

    [Fact]
    public void GuildShopPaysInSealsAndItsCloseAsksForTheGuildWindow()
    {
        Open(GUIType.GUILDSTROE);
        Assert.Equal("500", Text("moneyNum"));
        Assert.Equal("[00b4ff]公会功勋", Text("exploit/ItemUI/itemName"));
        // Row 0 costs 100 of 500, and row 1's original price is 300.
        Buy("mallItem0", () => Text("moneyNum") == "400");
        PlayerLoop.Click("mallItem1");
        Assert.Equal("[b]300", Text("oricostIcon/oriPriceLab"));
        PlayerLoop.Click("GUILDSTROE/closeBtn");
        Frames();
        Assert.Null(GameCenter.uIMng.GetGUI(GUIType.GUILDSTROE));
        // The log line shows the guild main window was requested on close.
        Assert.Contains("UIMng: no window for GUILDMAIN", log);
    }

    [Fact]
    public void JackpotShopShowsAndSpendsEmblems()
    {
        Open(GUIType.JACKPOTMALL);
        Assert.Equal("[b]800", Text("jackpotLabel"));
        Assert.False(Shown("honorObj"));
        // Row 0 costs 300 emblems: 800 to 500 on the label and on the server.
        Buy("mallItem0", () => Text("jackpotLabel") == "[b]500");
        Assert.Equal(500, State("emblem"));
    }

    [Fact]
    public void CountStaysWithinWhatRemains()
    {
        Open(GUIType.MAINMALL);
        PlayerLoop.Click("mallItem1");
        // Reducing at 1 stays at 1. Four adds reach 5, the row's remaining count, at 50 each for
        // 250, and a fifth add shows the limit tip once.
        PlayerLoop.Click("reduceBtn");
        Assert.Equal("[b]1", Text("buyNumLab"));
        for (int i = 0; i < 4; i++) PlayerLoop.Click("addBtn");
        Assert.Equal("[b]5", Text("buyNumLab"));
        Assert.Equal("[b]250", Text("totalPrizeLab"));
        PlayerLoop.Click("addBtn");
        Assert.Equal(1, Said("已达到可购买的最大数量"));
        PlayerLoop.Click("reduceBtn");
        PlayerLoop.Click("reduceBtn");
        Assert.Equal("[b]3", Text("buyNumLab"));
        // Buying 3 of 5 leaves 2: the kept count of 3 comes back clamped to 2.
        PlayerLoop.Click("confirmBtn");
        ClickAndWait("okBtn", () => Text("timesLab") == "[b][ff1323]2");
        Assert.Equal("[b]2", Text("buyNumLab"));
        // The total follows the clamped count: 2 × 50 = 100.
        Assert.Equal("[b]100", Text("totalPrizeLab"));
    }

    [Fact]
    public void SoldOutRankAndVipChecksStopThePurchase()
    {
        Open(GUIType.MAINMALL);
        PlayerLoop.Click("mallItem4");
        // Each blocked row is refused by the client before any confirmation box, which is why
        // okBtn never shows.
        Assert.True(Shown("allSoldLab"));
        PlayerLoop.Click("confirmBtn");
        Assert.Equal(1, Said("该商品已售罄"));
        PlayerLoop.Click("mallItem2");
        Assert.True(Shown("onlyOne"));
        PlayerLoop.Click("confirmBtn");
        Assert.Equal(1, Said("VIP3级才能购买"));
        PlayerLoop.Click("mallItem3");
        PlayerLoop.Click("confirmBtn");
        Assert.Equal(1, Said("军衔等级不足，无法购买"));
        Assert.False(Shown("okBtn"));

        // The server refuses the same purchases and changes nothing.
        Refused(1, 4);
        Assert.Equal(1, Said("VIP3级才能购买"));
        Refused(1, 6);
        Assert.Equal(1, Said("该商品已售罄"));
        Assert.Equal(300, State("diamond"));
        Assert.Equal(50000, State("gold"));
        Assert.Equal(3u, GameCenter.mallMng.GetMallDicByMallId(1).mallCellDic[5].buy_num);
        Assert.Equal(0u, GameCenter.mallMng.GetMallDicByMallId(1).mallCellDic[3].buy_num);
    }

    [Fact]
    public void FullBagStopsThePurchase()
    {
        Open(GUIType.MAINMALL);
        // The bag size is set one above the item count, so a single purchase fills it.
        lock (server) server.Player["bag_size"] = server.Player["items"].AsArray().Count + 1;
        Buy("mallItem0", () => GameCenter.inventoryMng.IsBagFull);
        // Row 0 cost 80, so 300 − 80 = 220 diamonds.
        Assert.Equal(220, State("diamond"));
        PlayerLoop.Click("confirmBtn");
        Assert.Equal(1, Said("背包已满，请先整理背包"));
        Assert.False(Shown("okBtn"));
        // The server's own refusal also names the full bag and takes no more diamonds.
        Refused(1, 1);
        Assert.Equal(1, Said("背包已满，请先整理背包"));
        Assert.Equal(220, State("diamond"));
    }

    [Fact]
    public void CurrencyThatFallsShortIsNamedOrLeadsToRecharge()
    {
        Open(GUIType.MAINMALL);
        PlayerLoop.Click("toggles4");
        RunUntil(() => Text("nameLab") == "[b][ffffff]小还丹");
        PlayerLoop.Click("mallItem1");
        PlayerLoop.Click("confirmBtn");
        // A shortfall in honor names that currency.
        Assert.Equal(1, Said("荣誉不足"));
        PlayerLoop.Click("toggles1");
        RunUntil(() => Text("nameLab") == "[b][00ff00]强化石" && Text("discountLab") == "[b]500");
        PlayerLoop.Click("confirmBtn");
        // A price of 500 against the 300 diamonds held offers recharge instead; OK opens CHARGEVIP
        // and spends nothing.
        Assert.Equal(1, Said("元宝不足，是否前往充值？"));
        PlayerLoop.Click("okBtn");
        Assert.True(Shown("CHARGEVIP"));
        Assert.Equal(300, State("diamond"));
    }

    [Fact]
    public void PaidRefreshTakesDiamondsAndRestocks()
    {
        Open(GUIType.MAINMALL);
        PlayerLoop.Click("toggles1");
        RunUntil(() => Shown("refreshObj") && Shown("mallItem1"));
        // The next refresh shows tomorrow's date in yyyy-MM-dd.
        Assert.StartsWith("[b]" + System.DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"), Text("nextRefreshTime"));
        Buy("mallItem1", () => Text("timesLab") == "[b][ff1323]29");
        PlayerLoop.Click("refreshBtn");
        Assert.Equal(1, Said("是否花费20元宝刷新商品？"));
        // The paid refresh restores row 1 to 30 purchases and costs 20 diamonds: 300 − 20 = 280.
        ClickAndWait("okBtn", () => Text("timesLab") == "[b][ff1323]30");
        Assert.Equal(280, State("diamond"));
    }
}
