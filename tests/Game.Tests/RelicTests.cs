/*
 * Builds each relic UI piece from the four relics the test server sends and checks what it shows.
 * The pieces are the collection card with its claim, fragment, upgrade and max-level states, the
 * level prop rows, the total-stat row, the sword bonus row and the effect picture. Every test must
 * call BootRelics first, because it waits for the relic list and creates the parent transform the
 * factories attach to. Claims go through the card's button or the manager's request, and the
 * server's player state is read back to show what changed.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The relic card, prop rows, total rows, bonus row and picture on the relics the server sends
/// (StartState: 1 owned lev 3 and shown as active, 2 owned at max level, 3 short of fragments,
/// 4 with enough to claim).
/// </summary>
public class RelicTests : GameTest
{
    /// <summary>
    /// Container for the created widgets; each BootRelics call replaces it, so every test gets its
    /// own.
    /// </summary>
    Transform parent;

    void BootRelics()
    {
        Boot();
        RunUntil(() => GameCenter.relicMng.RelicList.Count == 4);
        parent = new GameObject("parent").transform;
    }

    static RelicInfo Relic(int id)
    {
        return GameCenter.relicMng.GetRelicInfo(id);
    }

    [Fact]
    public void ClaimableCardAsksTheServerAndFlipsToOwned()
    {
        BootRelics();
        // The second argument is the card's index in its list; the upgrade test reads such an
        // index back.
        RelicSingle card = RelicSingle.CreateNew(Relic(4), 3, parent);
        Assert.Equal("[b]神农鼎", card.relicName.text);
        Assert.Equal("Relic_4", card.relicCardGray.mainTexture.name);
        Assert.True(card.clickGet.activeSelf && card.canAccess.gameObject.activeSelf && card.redTip.activeSelf);
        Assert.False(card.getSlider.gameObject.activeSelf);
        Assert.Equal(UISpriteEx.ColorGray.Gray, card.frame.IsGray);

        // Clicks the claim button and polls until the relic manager records the server's grant.
        ClickAndWait("clickGet", () => Relic(4).ServerHasGot);

        Assert.True(card.relicCard.gameObject.activeSelf && card.upSlider.gameObject.activeSelf);
        Assert.False(card.relicCardGray.gameObject.activeSelf || card.clickGet.activeSelf || card.redTip.activeSelf);
        Assert.Equal("[b]0/20", card.upNum.text);
        Assert.Equal(UISpriteEx.ColorGray.normal, card.frame.IsGray);
        // Server relic arrays are zero-based, so relic 4 is entry 3, and claiming spent all its
        // fragments.
        Assert.Equal(0, (int)server.Player["relics"]["relics"][3]["debris"]);
    }

    [Fact]
    public void ClaimBelowTheNeedIsRefused()
    {
        BootRelics();
        // The request is sent straight through the manager, skipping the card, which shows no
        // claim button for this relic.
        GameCenter.relicMng.C2S_RequestGetRelic(Relic(3));
        RunUntil(() => Shown("msgLabel"));
        Assert.Contains("碎片不足", Text("msgLabel"));
        Assert.False(Relic(3).ServerHasGot);
        // Relic 3 is entry 2 on the server and is still not got after the refusal.
        Assert.False((bool)server.Player["relics"]["relics"][2]["has_got"]);
    }

    [Fact]
    public void CardShowsFragmentsUpgradeAndMaxLevel()
    {
        BootRelics();
        RelicSingle few = RelicSingle.CreateNew(Relic(3), 2, parent);
        // 12 of 30 fragments fills the slider to 0.4.
        Assert.Equal("[b]12/30", few.collectNum.text);
        Assert.Equal(0.4f, few.getSlider.value, 3);
        Assert.False(few.clickGet.activeSelf || few.redTip.activeSelf || few.relicCard.gameObject.activeSelf);

        RelicSingle owned = RelicSingle.CreateNew(Relic(1), 0, parent);
        Assert.Equal("[b]3", owned.lvLabel.text);
        // Relic 1 holds 40 fragments against the 20 needed and shows its up slider and red tip.
        Assert.Equal("[b]40/20", owned.upNum.text);
        Assert.True(owned.upSlider.gameObject.activeSelf && owned.redTip.activeSelf);

        RelicSingle max = RelicSingle.CreateNew(Relic(2), 1, parent);
        Assert.True(max.lvPic.gameObject.activeSelf);
        Assert.False(max.upSlider.gameObject.activeSelf || max.redTip.activeSelf);
    }

    [Fact]
    public void OnlyTheShownRelicGlowsAndTheGlowIsMadeOnce()
    {
        BootRelics();
        RelicSingle card = RelicSingle.CreateNew(Relic(1), 0, parent);
        card.SetData(Relic(1));
        // SetData is the second fill after CreateNew, yet the glow is still a single child, so
        // repeated fills reuse it.
        Assert.Equal(1, card.cardRelic.transform.childCount);
        Assert.True(card.actIdent.gameObject.activeSelf);
        Assert.Equal("Pic_Relic", card.frame.spriteName);

        card.SetData(Relic(2));
        // Object.Destroy only takes effect at the end of the frame, so one frame runs before the
        // children are counted.
        Frames();
        Assert.Equal(0, card.cardRelic.transform.childCount);
        Assert.False(card.actIdent.gameObject.activeSelf);
        Assert.Equal("Pic_Relic2", card.frame.spriteName);
    }

    [Fact]
    public void UpgradeButtonStoresTheIndexAndAsksForRelicUp()
    {
        BootRelics();
        RelicSingle.CreateNew(Relic(1), 5, parent);
        Assert.True(PlayerLoop.Click("canUp"));
        // The index given to CreateNew is stored, and the log line shows the upgrade window was
        // asked for.
        Assert.Equal(5, GameCenter.relicMng.CurCheckRelicIndex);
        Assert.Contains(log, x => x.Contains("no window for RELICUP"));
    }

    [Fact]
    public void PropRowsShowTheValueAtTheLevel()
    {
        BootRelics();
        // Relic 1 at level 3 shows 700, with 800 for the next level and an arrow. The max-level
        // relic has no next value, so its single value moves to x 130.
        RelicUpPropItem open = RelicUpPropItem.CreateRelicProp(Relic(1), parent, 1);
        Assert.Equal("[b]生命上限", open.typeName.text);
        Assert.Equal("[b]700", open.typeValue.text);
        Assert.Equal("[b]800", open.groupValue.text);
        Assert.True(open.arrowObj.activeSelf);

        RelicUpPropItem max = RelicUpPropItem.CreateRelicProp(Relic(2), parent, 0);
        Assert.Equal("[b]140", max.typeValue.text);
        Assert.False(max.arrowObj.activeSelf || max.groupValue.gameObject.activeSelf);
        Assert.Equal(130f, max.typeValue.transform.localPosition.x);

        // An unowned relic goes through CreateRelicUnProp and shows one value, 600, with no arrow.
        RelicUpPropItem unowned = RelicUpPropItem.CreateRelicUnProp(Relic(3), parent, 0);
        Assert.Equal("[b]600", unowned.typeValue.text);
        Assert.False(unowned.arrowObj.activeSelf);
    }

    [Fact]
    public void TotalRowShowsNameAndValueAndStaysBlankForAnUnnamedTag()
    {
        BootRelics();
        RelicWndPropItem row = RelicWndPropItem.CreateRelicMainProp(ActorPropertyTag.ATK, 250, parent);
        Assert.Equal("[b]物理攻击", row.alltypeName.text);
        Assert.Equal("[b]250", row.alltypeValue.text);

        // A tag with no display name leaves both labels empty and writes a complaint to the log.
        RelicWndPropItem blank = RelicWndPropItem.CreateRelicMainProp(ActorPropertyTag.LONG_SUFFERING, 9, parent);
        Assert.Equal("", blank.alltypeName.text + blank.alltypeValue.text);
        Assert.Contains("人物属性表有问题，找李明", log);
    }

    [Fact]
    public void BonusRowGrowsWithTheSwordLevelOrMarksNotGot()
    {
        BootRelics();
        NSwordPropItem owned = NSwordPropItem.CreateItem(parent);
        // SetDate is the row's fill method; relic 1 at level 3 gives +25 attack.
        owned.SetDate(Relic(1));
        Assert.Equal("轩辕剑", owned.relicName.text);
        Assert.Equal("Icon_Relic1", owned.pic.spriteName);
        Assert.Equal("物理攻击+25", owned.activeProp.text);
        Assert.False(owned.notGet.activeSelf);

        NSwordPropItem notGot = NSwordPropItem.CreateItem(parent);
        notGot.SetDate(Relic(3));
        Assert.True(notGot.notGet.activeSelf);
        Assert.False(notGot.activeProp.gameObject.activeSelf);
    }

    [Fact]
    public void EffectPicTakesTheRelicPictureAndIgnoresAnUnknownId()
    {
        BootRelics();
        RelicEffectPic pic = new GameObject("pic").AddComponent<RelicEffectPic>();
        pic.effectPic = pic.gameObject.AddComponent<UITexture>();
        pic.EffectSetData(2);
        Assert.Equal("Relic_2", pic.effectPic.mainTexture.name);
        // An id with no relic leaves the previous texture in place.
        pic.EffectSetData(99);
        Assert.Equal("Relic_2", pic.effectPic.mainTexture.name);
    }
}
