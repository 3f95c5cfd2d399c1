/*
 * Checks the pet screens against the pets and bag contents the test server starts with: the growth
 * window's feeding page, the per-pet list row, and the PetInfo and PetMngData values built from
 * server messages and config. The helpers wait until four pets and some bag items have arrived
 * before creating any UI, because the window and rows read both managers when filled. Feeding and
 * unlocking go through the real buttons and the server's replies. The tests poll until labels
 * change rather than counting frames.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;
using Xunit;

public class PetTests : GameTest
{
    PetInfo Pet(int prof)
    {
        // Returns the first pet with that profession; List.Find gives null when none matches.
        return GameCenter.petMng.PetList.Find(x => x.Prof == prof);
    }

    PetGrowWnd OpenGrow()
    {
        // Both conditions are needed, because the food counts and the pet stats come from
        // different managers.
        RunUntil(() => GameCenter.petMng.PetList.Count == 4 && GameCenter.inventoryMng.BagItemNum > 0);
        GameObject obj = Object.Instantiate(exResources.GetResource(ResourceType.GUI, "Pet/PetGrowWnd")) as GameObject;
        PetGrowWnd wnd = obj.GetComponent<PetGrowWnd>();
        wnd.OpenUI();
        return wnd;
    }

    static bool Gray(GameObject btn)
    {
        // A button counts as disabled only when its sprite is gray and its collider is off, so a
        // gray but still clickable button fails this check.
        return btn.GetComponent<UISpriteEx>().IsGray == UISpriteEx.ColorGray.Gray && !btn.GetComponent<BoxCollider>().enabled;
    }

    PetItemUI Row(PetInfo info, UIEventListener.VoidDelegate callback)
    {
        GameObject obj = Object.Instantiate(exResources.GetResource(ResourceType.GUI, "Pet/PetItemUI")) as GameObject;
        PetItemUI row = obj.GetComponent<PetItemUI>();
        // SetData fills the row at once; callers pass null when they need no click handler.
        row.SetData(info, callback);
        return row;
    }

    [Fact]
    public void FeedingPageShowsCappedStatsAndGraysButtonsByStateAndFood()
    {
        Boot();
        PetGrowWnd wnd = OpenGrow();

        // Pet 1 has attack at its cap, reading 100/100 with a full slider, and crit at 20/100,
        // which gives 0.2. Food counts are 5, 1 and 0, so only the third button, whose food is
        // gone, is gray, even though pet 1 is full.
        wnd.InitFoundation(Pet(1));
        Assert.Equal("物理攻击", wnd.PropLabel1.text);
        Assert.Equal("100/100", wnd.PropValue1.text);
        Assert.Equal(1f, wnd.PropSlider1.value);
        Assert.Equal("暴击", wnd.PropLabel4.text);
        Assert.Equal("20/100", wnd.PropValue4.text);
        Assert.Equal(0.2f, wnd.PropSlider4.value, 3);
        Assert.Equal("250", wnd.fightShow.text);
        Assert.Equal("经验加成5%", wnd.expPlus.text);
        Assert.Equal("拾取范围加成10%", wnd.areaplus.text);
        Assert.Equal(new[] { "5", "1", "0" }, new[] { wnd.metiresNumOne.text, wnd.metiresNumTwo.text, wnd.metiresNumThree.text });
        Assert.False(Gray(wnd.exOne));
        Assert.False(Gray(wnd.exTwo));
        Assert.True(Gray(wnd.exThree));
        Assert.True(Shown("item2"));
        Assert.True(wnd.hollGrowUpObj.activeSelf);
        Assert.False(wnd.maxTip.activeSelf);
        Assert.True(Pet(1).IsFull);
        Assert.False(Pet(2).IsFull);

        // Pet 3, which the row test shows as locked, grays all three food buttons.
        wnd.InitFoundation(Pet(3));
        Assert.True(Gray(wnd.exOne) && Gray(wnd.exTwo) && Gray(wnd.exThree));

        // Pet 4 swaps the growth area for the max-level tip.
        wnd.InitFoundation(Pet(4));
        Assert.False(wnd.hollGrowUpObj.activeSelf);
        Assert.True(wnd.maxTip.activeSelf);
    }

    [Fact]
    public void HoldingAFoodButtonFeedsUntilReleaseAndTheAnswersRedrawThePage()
    {
        Boot();
        PetGrowWnd wnd = OpenGrow();
        wnd.InitFoundation(Pet(2));

        // Nine frames of 0.05 hold the button for 0.45 seconds. The first food drops from 5 to 2,
        // so the hold sends three feeds before release.
        PlayerLoop.Press("exOne", true);
        Frames(9, 0.05f);
        PlayerLoop.Press("exOne", false);
        // This polls because the counts and stats redraw only after the server's answers arrive.
        RunUntil(() => wnd.metiresNumOne.text == "2" && wnd.PropValue1.text == "25/100");
        Assert.Equal("25/100", wnd.PropValue2.text);
        Assert.Equal("10/100", wnd.PropValue3.text);
        Assert.Equal("70", wnd.fightShow.text);

        PlayerLoop.Press("exTwo", true);
        // A press and release in the same frame feeds once. The second food goes from 1 to 0, the
        // third stat rises from 10 to 15, and the second button grays as its food runs out while
        // the first stays usable.
        PlayerLoop.Press("exTwo", false);
        RunUntil(() => wnd.metiresNumTwo.text == "0");
        Assert.Equal("15/100", wnd.PropValue3.text);
        Assert.True(Gray(wnd.exTwo));
        Assert.False(Gray(wnd.exOne));
        // The server side ends with 2 of 7101, the same number as the first food's label.
        Assert.Equal(2, server.Count(7101));
    }

    [Fact]
    public void PetRowShowsStateTimerRedPointAndUnlocks()
    {
        Boot();
        RunUntil(() => GameCenter.petMng.PetList.Count == 4 && GameCenter.inventoryMng.BagItemNum > 0);
        object clicked = null;
        // The callback records the listener parameter of the clicked object, which shows the row
        // hands its PetInfo to the click handler.
        PetItemUI using1 = Row(Pet(1), go => clicked = UIEventListener.Get(go).parameter);
        Assert.Equal("灵狐", using1.nameLab.text);
        Assert.Equal("icon_pet_fox", using1.iconSpr.spriteName);
        Assert.Equal(UISpriteEx.ColorGray.normal, using1.iconSpr.IsGray);
        Assert.True(using1.isUsing.activeSelf);
        Assert.False(using1.redPoint.activeSelf);
        Assert.False(using1.time.gameObject.activeSelf);
        Assert.False(using1.canGetThisPet.activeSelf);
        // The pet in use is registered as UI instance 79, while the timed row below reports
        // instance ID 0.
        Assert.Same(using1.gameObject, GameCenter.uIMng.GetUIInstance(79).gameObject);
        using1.petObj.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        Assert.Same(Pet(1), clicked);

        PetItemUI timed = Row(Pet(2), null);
        Assert.True(timed.redPoint.activeSelf);
        Assert.False(timed.isUsing.activeSelf);
        Assert.Equal(0, timed.GetComponent<UIInstanceCtrl>().instanceID);
        // LimitTime 3600 shows as 01:00:00. One 1800-second frame halves it, and a second runs it
        // out and hides the timer.
        Assert.Equal("01:00:00", timed.time.label.text);
        Frames(1, 1800f);
        Assert.Equal("00:30:00", timed.time.label.text);
        Frames(1, 1800f);
        Assert.False(timed.time.gameObject.activeSelf);

        PetItemUI locked = Row(Pet(3), null);
        Assert.Equal(UISpriteEx.ColorGray.Gray, locked.iconSpr.IsGray);
        Assert.Equal(UISpriteEx.ColorGray.Gray, locked.active.IsGray);
        Assert.False(locked.redPoint.activeSelf);
        Assert.True(locked.canGetThisPet.activeSelf);
        // All of foods 7101 and 7102 are taken from the bag before unlocking. As a result HaveFood
        // is false at the end, and the red point pet 2 showed earlier is gone on a fresh row.
        server.TakeItem(7101, 5);
        server.TakeItem(7102, 1);
        locked.canGetThisPet.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        // The unlock counts as done once pet 3 is active and the 7003 item is used up.
        RunUntil(() => Pet(3).IsActive && GameCenter.inventoryMng.GetNumberByID(7003) == 0);
        Assert.False(Row(Pet(3), null).canGetThisPet.activeSelf);
        Assert.False(GameCenter.petMng.HaveFood);
        Assert.False(Row(Pet(2), null).redPoint.activeSelf);
    }

    [Fact]
    public void PetDataFromServerMessagesAndConfigWithDefaultsWithoutARow()
    {
        Boot();
        RunUntil(() => GameCenter.petMng.PetList.Count == 4);
        PetInfo fox = Pet(1);
        Assert.True(fox.IsUsing);
        Assert.False(fox.IsActive);
        Assert.True(Pet(2).IsActive);
        Assert.Equal(3600, Pet(2).LimitTime);
        Assert.Equal(10001UL, fox.OwnerInstanceID);
        Assert.Equal(7001, fox.ItemID);
        Assert.Equal(3f, fox.FlowDistance);
        Assert.Equal(5f, fox.AnimationMoveSpeedBase);
        Assert.Equal(new Vector3(0, -1, 0), fox.PreviewPosition);
        Assert.Equal(new List<string> { "经验加成5%", "拾取范围加成10%" }, fox.BuffDesList);

        // A scene pet_list entry maps uid to the owner, pet_type to prof and pet_id to the server
        // instance, and the pet comes in both active and in use.
        PetMngData scene = new PetMngData(new pet_list { uid = 20002, pet_type = 2, pet_id = 555 });
        Assert.True(scene.isActive && scene.isUsing);
        Assert.Equal(2, scene.prof);
        Assert.Equal(20002UL, scene.ownerInstanceID);
        Assert.Equal(555UL, scene.serverInstanceID);

        pt_usr_info_pet_d177 other = new pt_usr_info_pet_d177 { use_pet = 3 };
        other.other_pet_list.Add(new other_pet_list());
        // A viewed player's message with use_pet 3 and one other_pet_list entry gives OpcActID 3,
        // one pet and no properties.
        PetInfo viewed = new PetInfo(new PetMngData(other), 0);
        viewed.UpdateOpcPet(new PetMngData(other));
        Assert.Equal(3, viewed.OpcActID);
        Assert.Single(viewed.OpcPetList);
        Assert.Empty(viewed.OpcPetPropList);

        Assert.Equal("火凤", new PetInfo(ConfigMng.Instance.GetPetRef(3)).Name);

        // Profession 99 has no config row. LimitTime drops to 0 despite the 600 given, and name,
        // pick-up distance, move speed and preview fall back to the defaults asserted.
        PetInfo none = new PetInfo(new PetMngData { prof = 99, limitTime = 600 }, 0);
        Assert.Equal(0, none.LimitTime);
        Assert.Equal(string.Empty, none.Name);
        Assert.Equal(15f, none.PickUpDistance);
        Assert.Equal(1f, none.AnimationMoveSpeedBase);
        Assert.Equal(Vector3.zero, none.PreviewPosition);
        Assert.Equal(string.Empty, new PetInfo(new PetMngData { prof = 99 }).Name);
    }
}
