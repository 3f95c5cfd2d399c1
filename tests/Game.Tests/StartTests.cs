/*
 * Drives the whole game through its startup and a string of player actions, then checks what
 * reaches the client, the shared managers in GameCenter and the visible interface. Each test
 * starts with Boot, except the config-table test, which reads ConfigMng directly. Tests then
 * change server data or switch windows. They advance frames and use Shown and Text to read back
 * the rendered state. Server values and client values are checked side by side, so each request is
 * proven to reach both ends.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartConnectsAndTheMainPlayersDataArrives()
    {
        // The name, the 1000 max HP and the counts for item ids 2 and 1001 all come from the
        // player data loaded during Boot.
        Boot();

        Assert.Equal("逍遥子", GameCenter.mainPlayerMng.MainPlayerInfo.Name);
        Assert.Equal(1000, GameCenter.curMainPlayer.MaxHp);
        Assert.Equal(300, GameCenter.inventoryMng.GetNumberByID(2));
        Assert.Equal(3, GameCenter.inventoryMng.GetNumberByID(1001));
        // The whole rendered screen is written out as text so the test can check that the recharge
        // tip box appears on its own after startup.
        StringWriter screen = new StringWriter();
        PlayerLoop.Show(screen);
        Assert.Contains("RechangeTipBox", screen.ToString());
    }

    [Fact]
    public void QuitBoxQuitsTheGameOrIsReleased()
    {
        Boot();
        GameCenter.uIMng.SwitchToUI(GUIType.QUITWND);
        Frames();
        // Cancel must release the window and must not set QuitRequested, so GetGUI returns null
        // and nothing stays on screen.
        Assert.True(PlayerLoop.Click("cancelBtn"));
        Frames();
        Assert.False(PlayerLoop.QuitRequested);
        Assert.Null(GameCenter.uIMng.GetGUI(GUIType.QUITWND));
        Assert.False(Shown("QUITWND"));

        GameCenter.uIMng.SwitchToUI(GUIType.QUITWND);
        Frames();
        // The same window is reopened, which shows that a released window can be rebuilt; quit
        // then sets the flag and also releases it.
        Assert.True(PlayerLoop.Click("quitBtn"));
        Frames();
        Assert.True(PlayerLoop.QuitRequested);
        Assert.Null(GameCenter.uIMng.GetGUI(GUIType.QUITWND));
    }

    [Fact]
    public void DiamondsBuyGoldUntilTheLastConfiguredPurchase()
    {
        Boot();
        GameCenter.uIMng.SwitchToUI(GUIType.DIAMONDBUYGOLD);
        Frames();
        // Before any purchase the window shows the first tier: 0 purchases made, 20 diamonds
        // buying 10000 gold.
        Assert.Equal("0", Text("DIAMONDBUYGOLD/times"));
        Assert.Equal("20", Text("DIAMONDBUYGOLD/diamond"));
        Assert.Equal("10000", Text("DIAMONDBUYGOLD/gold"));

        ClickAndWait("buyBtn", () => Text("DIAMONDBUYGOLD/times") == "1");
        Assert.Equal("40", Text("DIAMONDBUYGOLD/diamond"));
        // One purchase takes 20 diamonds on the server (300 to 280) and adds 10000 gold on the
        // client, which gives 60000.
        Assert.Equal(280, (int)server.Player["diamond"]);
        Assert.Equal(60000, GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount);

        ClickAndWait("buyBtn", () => Text("DIAMONDBUYGOLD/times") == "2");
        ClickAndWait("buyBtn", () => Text("DIAMONDBUYGOLD/times") == "3");
        // The gold table has three rows, so after the third purchase no further tier exists: the
        // offer panel is swapped for the empty one and the price text is cleared.
        Assert.False(Shown("haveObj"));
        Assert.True(Shown("noneObj"));
        Assert.Equal("", Text("DIAMONDBUYGOLD/diamond"));
    }

    [Fact]
    public void ThePurchaseIsRefusedWhenDiamondsFallShort()
    {
        Boot();
        // The player gets 10 diamonds before the window opens, which is below the 20-diamond first
        // tier.
        server.Player["diamond"] = 10;
        GameCenter.uIMng.SwitchToUI(GUIType.DIAMONDBUYGOLD);
        Frames();

        ClickAndWait("buyBtn", () => Shown("MessageTip(Clone)"));
        Assert.Equal("元宝不足", Text("MessageTip(Clone)/msgLabel"));
        // A refused purchase leaves both the purchase count and the server's diamond total
        // unchanged.
        Assert.Equal("0", Text("DIAMONDBUYGOLD/times"));
        Assert.Equal(10, (int)server.Player["diamond"]);
        // The message tip is gone after 70 frames, so it hides itself on a timer without being
        // clicked.
        Frames(70);
        Assert.False(Shown("MessageTip(Clone)"));
    }

    [Fact]
    public void AClosedWindowNoLongerListensToItsEvents()
    {
        Boot();
        GameCenter.uIMng.SwitchToUI(GUIType.DIAMONDBUYGOLD);
        Frames();
        // The event's backing field is read by reflection: while the window is open it holds a
        // handler, and after closing it must be null, meaning every subscriber was removed.
        FieldInfo handlers = typeof(InventoryMng).GetField("DiamondBuyGoldSuccessEvent", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.NotNull(handlers.GetValue(GameCenter.inventoryMng));

        Assert.True(PlayerLoop.Click("DIAMONDBUYGOLD/closeBtn"));
        Frames();
        Assert.Null(handlers.GetValue(GameCenter.inventoryMng));
        Assert.False(Shown("DIAMONDBUYGOLD"));
    }

    [Fact]
    public void RechargeTipHidesAndAsksForTheRechargeScreen()
    {
        Boot();
        GameObject box = PlayerLoop.FindActive("RechangeTipBox");
        // Closing the tip only hides it, so the same object can be activated again for the second
        // half of the test.
        Assert.True(PlayerLoop.Click("closeBtn"));
        Assert.False(Shown("RechangeTipBox"));

        box.SetActive(true);
        Assert.True(PlayerLoop.Click("rechangeBtn"));
        Frames();
        Assert.False(Shown("RechangeTipBox"));
        Assert.Equal("充值（计费服务的替身，不收款）", Text("CHARGEVIP/rechargePage/text"));
        Assert.True(PlayerLoop.Click("CHARGEVIP/closeBtn"));
        Assert.False(Shown("CHARGEVIP"));
    }

    [Fact]
    public void SettingButtonsSetResolutionAndQuality()
    {
        Boot();
        Screen.SetResolution(800, 600, false);
        Frames();
        // The 1280x720 button sets the width and also switches to full screen, starting from an
        // 800x600 window.
        Assert.True(PlayerLoop.Click("1280x720"));
        Assert.Equal(1280, Screen.width);
        Assert.True(Screen.fullScreen);
        Assert.True(PlayerLoop.Click("yuanshi"));
        Assert.Equal(1136, Screen.width);

        // The low and high quality buttons map to quality levels 1 and 5.
        Assert.True(PlayerLoop.Click("RendererQuality.LOW"));
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.True(PlayerLoop.Click("RendererQuality.HIGHT"));
        Assert.Equal(5, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void ShieldChecksAnswerFromThePlatformAndTheSettingsAddress()
    {
        Boot();
        // The login manager's queue address comes from the settings, and all three shield checks
        // answer false on this platform.
        Assert.Equal("127.0.0.1", GameCenter.loginMng.Quaue_IP);
        Assert.False(IOSShield.CDKRewardIsShield());
        Assert.False(IOSShield.WeiXinIsShield());
        Assert.False(IOSShield.ChargeReturnRewardNpcIsShield(520017));
    }

    [Fact]
    public void HpWarningShowsAtThirtyPercentOutsideTheCity()
    {
        Boot();
        Frames();
        Assert.False(Shown("HpWarning/hp"));
        // MaxHp is 1000, so 300 is exactly 30% and shows the warning, while 301 is just above it
        // and hides it again.
        server.Command("hp 300");
        RunUntil(() => Shown("HpWarning/hp"));
        server.Command("hp 301");
        RunUntil(() => !Shown("HpWarning/hp"));

        // In a city scene even 10% HP (100 of 1000) raises no warning, so the scene type is
        // checked before the ratio.
        GameCenter.curGameStage.SceneType = SceneType.CITY;
        server.Command("hp 100");
        RunUntil(() => GameCenter.curMainPlayer.curHp == 100);
        Frames();
        Assert.False(Shown("HpWarning/hp"));
    }

    [Fact]
    public void ConfigTablesLoadWithEnumsAndAnswerById()
    {
        // Item 1001 is read from the equipment table, and its family is parsed into the enum; an
        // unknown id gives null rather than an exception.
        EquipmentRef potion = ConfigMng.Instance.GetEquipmentRef(1001);
        Assert.Equal("小还丹", potion.name);
        Assert.Equal(EquipmentFamily.POTION, potion.family);
        Assert.Equal(99, potion.max_stack);
        Assert.Null(ConfigMng.Instance.GetEquipmentRef(999999));
        Assert.Equal(3, ConfigMng.Instance.LoadTable<BuyGoldRefTable>().infoList.Count);
    }

    [Fact]
    public void MutuallyExclusiveWindowsReleaseEachOtherAndLeaveTheOthers()
    {
        Boot();
        GameCenter.uIMng.SwitchToUI(GUIType.DIAMONDBUYGOLD);
        // Opening GOLDBOX after MAINMALL releases MAINMALL, because the two are exclusive, while
        // DIAMONDBUYGOLD stays open alongside them.
        GameCenter.uIMng.SwitchToUI(GUIType.GOLDBOX);
        GameCenter.uIMng.SwitchToUI(GUIType.MAINMALL);
        GameCenter.uIMng.SwitchToUI(GUIType.GOLDBOX);
        Frames();
        Assert.Null(GameCenter.uIMng.GetGUI(GUIType.MAINMALL));
        Assert.Equal(5, GameCenter.uIMng.GetGUI(GUIType.GOLDBOX).GetComponentsInChildren<ItemUI>().Length);
        Assert.True(Shown("DIAMONDBUYGOLD"));

        // Switching to NONE closes the exclusive window but leaves the window outside that group
        // open.
        GameCenter.uIMng.SwitchToUI(GUIType.NONE);
        Frames();
        Assert.False(Shown("GOLDBOX"));
        Assert.True(Shown("DIAMONDBUYGOLD"));
    }

    [Fact]
    public void AQuestionsButtonsCallTheirOwnDelegate()
    {
        Boot();
        string said = null;
        // Message 469 fills its two arguments into the question text, and each button must call
        // only its own delegate.
        GameCenter.messageMng.AddClientMsg(469, new[] { "80", "元宝" }, args => said = "ok", args => said = "cancel");
        Frames();
        Assert.Equal("确定花费80元宝购买吗？", Text("MessageBox(Clone)/msgLabel"));
        Assert.True(PlayerLoop.Click("okBtn"));
        Frames();
        Assert.Equal("ok", said);
        Assert.False(Shown("MessageBox(Clone)"));

        GameCenter.messageMng.AddClientMsg(469, new[] { "80", "元宝" }, args => said = "ok", args => said = "cancel");
        Frames();
        Assert.True(PlayerLoop.Click("cancelBtn"));
        Frames();
        Assert.Equal("cancel", said);
    }
}
