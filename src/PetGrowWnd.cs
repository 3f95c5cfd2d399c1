/*
 * Shows the growth panel for one pet: its four stat values against their configured maximums, feed
 * buttons for the growth items, and combat power plus buff descriptions. InitFoundation does all
 * the drawing. It runs again when the pet manager reports a growth result, and again through
 * RefreshByItem when the backpack changes, each time using the pet stored in curInfo. Holding a
 * feed button arms a ButtonLongPress that sends the feed request for the matching entry of
 * feedItems, which InitFoundation rebuilds from config on every call. HandEvent must be called
 * with true to receive these refreshes and with false to drop them.
 */
using System.Collections.Generic;
using System.Text;
using st.net.NetBase;
using UnityEngine;
using System.Linq;

public class PetGrowWnd : SubWnd {
    #region UI对象
    /// <summary>
    /// Filled with the current pet's combat power, while expPlus and areaplus get the two buff
    /// descriptions from the pet config.
    /// </summary>
    public UILabel fightShow;
    public UILabel expPlus;
    public UILabel areaplus;


    /// <summary>
    /// Each of the four stat rows has a name label, a "value/max" label and a slider, and row n
    /// shows PROPn and VALUEn of the pet.
    /// </summary>
    public UILabel PropLabel1;
    public UILabel PropValue1;
    public UISlider PropSlider1;

    public UILabel PropLabel2;
    public UILabel PropValue2;
    public UISlider PropSlider2;

    public UILabel PropLabel3;
    public UILabel PropValue3;
    public UISlider PropSlider3;

    public UILabel PropLabel4;
    public UILabel PropValue4;
    public UISlider PropSlider4;

    /// <summary>
    /// Feed buttons. InitFoundation needs a UISpriteEx and a BoxCollider in each one's children,
    /// and grays and disables a button by setting both.
    /// </summary>
    public GameObject exOne;
    public GameObject exTwo;
    public GameObject exThree;

    /// <summary>
    /// Grid of preview items, one per configured growth item, in feedItems order.
    /// </summary>
    public ItemUIContainer parentGird;


    /// <summary>
    /// One long-press handler per feed button, in the same order as exOne, exTwo and exThree and as
    /// the first three entries of feedItems.
    /// </summary>
    public ButtonLongPress[] longPresses = new ButtonLongPress[3];
    /// <summary>
    /// Show how many of each feed item the player holds, filled only for entries that exist in
    /// feedItems.
    /// </summary>
    public UILabel metiresNumOne;
    public UILabel metiresNumTwo;
    public UILabel metiresNumThree;

    public GameObject hollGrowUpObj; //成长的容器
    /// <summary>
    /// Shown instead of hollGrowUpObj once all four stats have reached their maximum.
    /// </summary>
    public GameObject maxTip;

    #endregion

    /// <summary>
    /// Reused buffer that is cleared before each stat text is built, so it holds one string at a
    /// time.
    /// </summary>
    protected StringBuilder nowValue = new StringBuilder(128);//当前值
    /// <summary>
    /// Pet last passed to InitFoundation. RefreshByItem redraws it, and the feed lambdas read it
    /// when they fire.
    /// </summary>
    protected PetInfo curInfo;
    /// <summary>
    /// Growth item rows in the order the config table's values enumerate. Indexes 0 to 2 map to the
    /// three feed buttons.
    /// </summary>
    protected List<PetGorwItemRef> feedItems = new List<PetGorwItemRef>();

    /// <summary>
    /// Subscribes and unsubscribes the same two handlers. Binding twice without unbinding would
    /// redraw the panel twice per event.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // The growth-result event carries a PetInfo and goes straight to InitFoundation, which
            // then replaces curInfo.
            GameCenter.petMng.OnBackCallImpro += InitFoundation;
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshByItem;
        }
        else
        {
            GameCenter.petMng.OnBackCallImpro -= InitFoundation;
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshByItem;
        }
    }

    /// <summary>
    /// onPress is used so the handlers get both the press (true) and the release (false), which
    /// start and stop repeated feeding.
    /// </summary>
    void Awake()
    {
        if (exOne != null)
        {
            UIEventListener.Get(exOne).onPress = OnclickUsingOne;
        }
        if (exTwo != null)
        {
            UIEventListener.Get(exTwo).onPress = OnclickUsingTwo;
        }
        if (exThree != null)
        {
            UIEventListener.Get(exThree).onPress = OnClickUsingthree;
        }
    }
    /// <summary>
    /// 道具变化刷新按钮可用性
    /// </summary>
    void RefreshByItem()
    {
        // Before any pet has been shown, curInfo is null and inventory changes are ignored.
        if (curInfo != null)
        {
            InitFoundation(curInfo);
        }
    }
    /// <summary>
    /// Pressing arms a repeating feed request for the first item; releasing stops it. The lambda
    /// reads curInfo and feedItems at fire time, so it always feeds the pet and item currently shown.
    /// </summary>
    void OnclickUsingOne(GameObject go, bool _state)
    {
        if (_state)
        {
            if (longPresses[0] != null && feedItems.Count > 0)
            {
                longPresses[0].OnPressEvent = () =>
                {
                    GameCenter.petMng.C2S_UsingMetiers(curInfo.Prof, feedItems[0].id);
                };
                longPresses[0].OnLongPressBtn();
            }
        }
        else
        {
            longPresses[0].StopPress();
        }
    }
    /// <summary>
    /// Same as the first button, using feedItems[1] and longPresses[1]. Nothing is armed unless at
    /// least two growth items are configured.
    /// </summary>
    void OnclickUsingTwo(GameObject go, bool _state)
    {
        if (_state)
        {
            if (longPresses[1] != null && feedItems.Count > 1)
            {
                longPresses[1].OnPressEvent = () =>
                {
                    GameCenter.petMng.C2S_UsingMetiers(curInfo.Prof, feedItems[1].id);
                };
                longPresses[1].OnLongPressBtn();
            }
        }
        else
        {
            longPresses[1].StopPress();
        }
    }
    /// <summary>
    /// Same pattern for the third button, which needs at least three configured growth items.
    /// </summary>
    void OnClickUsingthree(GameObject go, bool _state)
    {
        if (_state)
        {
            if (longPresses[2] != null && feedItems.Count > 2)
            {
                longPresses[2].OnPressEvent = () =>
                {
                    GameCenter.petMng.C2S_UsingMetiers(curInfo.Prof, feedItems[2].id);
                };
                longPresses[2].OnLongPressBtn();
            }
        }
        else
        {
            longPresses[2].StopPress();
        }
    }


    /// <summary>
    /// Redraws the whole panel for _info. It stores the pet first, so a later RefreshByItem can
    /// retry with it even after an early return on missing config or missing button parts. Button
    /// state is set in two passes. First all three buttons are enabled or disabled by whether the
    /// pet is active or in use. Then any button whose item count is below one is disabled. The
    /// second pass only disables, so a locked pet's buttons stay off even with items in stock.
    /// </summary>
    public void InitFoundation(PetInfo _info)
    {
        curInfo = _info;
        ConfigMng configMng = ConfigMng.Instance;
        // Counts how many of the four stats are at or above their maximum. Reaching 4 switches the
        // panel to the max tip.
        int maxLoveValueCount = 0;
        if (configMng == null)
        {
            Debug.LogError("静态数据类有问题，找程序组");
            return;
        }

        if (exOne.GetComponentInChildren<UISpriteEx>() == null
            || exTwo.GetComponentInChildren<UISpriteEx>() == null
            || exThree.GetComponentInChildren<UISpriteEx>() == null)
        {
            Debug.LogError("宠物喂养按钮为空，找界面组");
            return;
        }
        // Active or in-use pets get usable buttons here, but the item-count pass below may still
        // disable some.
        if (_info.IsActive || _info.IsUsing)
        {
            exOne.GetComponentInChildren<UISpriteEx>().IsGray = UISpriteEx.ColorGray.normal;
            exTwo.GetComponentInChildren<UISpriteEx>().IsGray = UISpriteEx.ColorGray.normal;
            exThree.GetComponentInChildren<UISpriteEx>().IsGray = UISpriteEx.ColorGray.normal;
            exOne.GetComponentInChildren<BoxCollider>().enabled = true;
            exTwo.GetComponentInChildren<BoxCollider>().enabled = true;
            exThree.GetComponentInChildren<BoxCollider>().enabled = true;
        }
        else
        {
            exOne.GetComponentInChildren<UISpriteEx>().IsGray = UISpriteEx.ColorGray.Gray;
            exTwo.GetComponentInChildren<UISpriteEx>().IsGray = UISpriteEx.ColorGray.Gray;
            exThree.GetComponentInChildren<UISpriteEx>().IsGray = UISpriteEx.ColorGray.Gray;
            exOne.GetComponentInChildren<BoxCollider>().enabled = false;
            exTwo.GetComponentInChildren<BoxCollider>().enabled = false;
            exThree.GetComponentInChildren<BoxCollider>().enabled = false;
        }

        if (configMng.GetPetThingsRefTable() != null && configMng.GetPetThingsRef(_info.Prof) != null)
        {
            // Each stat's value is shown capped at its maximum, so a value of 130 with maximum 100
            // reads "100/100". The slider uses the raw value, and each capped stat adds one to
            // maxLoveValueCount.
            nowValue.Remove(0, nowValue.Length);
            // The test is strictly less-than, so a value equal to the maximum counts as capped.
            // For example, 100 with maximum 100 adds one to the count.
            if (_info.VALUE1 < ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalOne)
            {
                nowValue.Append(_info.VALUE1);
            }
            else
            {
                nowValue.Append(ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalOne);
                maxLoveValueCount++;
            }
            nowValue.Append("/");
            nowValue.Append(ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalOne);
            PropLabel1.text = configMng.GetAttributeTypeName((ActorPropertyTag)(_info.PROP1));
            PropValue1.text = nowValue.ToString();
            // The ratio is taken in float: value 40 with maximum 160 gives 0.25, where integer
            // division would give 0.
            PropSlider1.value = ((float)(_info.VALUE1) / ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalOne);


            nowValue.Remove(0, nowValue.Length);
            if (_info.VALUE2 < ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalTwo)
            {
                nowValue.Append(_info.VALUE2);
            }
            else
            {
                nowValue.Append(ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalTwo);
                maxLoveValueCount++;
            }
            nowValue.Append("/");
            nowValue.Append(ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalTwo);


            PropLabel2.text = configMng.GetAttributeTypeName((ActorPropertyTag)(_info.PROP2));
            PropValue2.text = nowValue.ToString();
            PropSlider2.value = ((float)(_info.VALUE2) / ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalTwo);

            nowValue.Remove(0, nowValue.Length);
            if (_info.VALUE3 < ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalThree)
            {
                nowValue.Append(_info.VALUE3);
            }
            else
            {
                nowValue.Append(ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalThree);
                maxLoveValueCount++;
            }
            nowValue.Append("/");
            nowValue.Append(ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalThree);


            PropLabel3.text = configMng.GetAttributeTypeName((ActorPropertyTag)(_info.PROP3));
            PropValue3.text = nowValue.ToString();
            PropSlider3.value = ((float)(_info.VALUE3) / ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalThree);

            nowValue.Remove(0, nowValue.Length);
            if (_info.VALUE4 < ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalFour)
            {
                nowValue.Append(_info.VALUE4);
            }
            else
            {
                nowValue.Append(ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalFour);
                maxLoveValueCount++;
            }
            nowValue.Append("/");
            nowValue.Append(ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalFour);

            PropLabel4.text = configMng.GetAttributeTypeName((ActorPropertyTag)(_info.PROP4));
            PropValue4.text = nowValue.ToString();
            PropSlider4.value = ((float)(_info.VALUE4) / ConfigMng.Instance.GetPetThingsRef(_info.Prof).maxvalFour);

            // With all 4 stats capped, the growth container is hidden and maxTip is shown. With 3
            // capped, the container stays visible.
            if (maxLoveValueCount == 4)
            {
                hollGrowUpObj.SetActive(false);
                maxTip.SetActive(true);
            }
            else
            {
                hollGrowUpObj.SetActive(true);
                maxTip.SetActive(false);
            }

            // Cleared first so repeated calls do not append duplicate config rows.
            feedItems.Clear();
            FDictionary dict = ConfigMng.Instance.GetPetMetrisRefTable();
            foreach (PetGorwItemRef data in dict.Values)
            {
                feedItems.Add(data);
            }
            // Each growth item is wrapped by its itemId as a preview EquipmentInfo for display in
            // the grid.
            List<EquipmentInfo> items = new List<EquipmentInfo>();
            for (int i = 0; i < feedItems.Count; i++)
            {
                items.Add(new EquipmentInfo(feedItems[i].itemId, EquipmentBelongTo.PREVIEW));
            }
            // The grid's capacity is set to match the item count before the items are handed to
            // it.
            parentGird.MaxGridCount = items.Count;
            parentGird.RefreshItems(items);
            // Count checks are guarded by feedItems.Count so fewer than three configured items leave the
            // extra buttons untouched.
            if (feedItems.Count >= 1)
            {
                // Counts come from inventory by itemId, while the feed request sends the row's id.
                // A count of 0 grays this button even if the first pass enabled it.
                int count = GameCenter.inventoryMng.GetNumberByID(feedItems[0].itemId);
                metiresNumOne.text = count.ToString();
                if (count < 1)
                {
                    exOne.GetComponentInChildren<UISpriteEx>().IsGray = UISpriteEx.ColorGray.Gray;
                    exOne.GetComponentInChildren<BoxCollider>().enabled = false;
                }
            }
            if (feedItems.Count >= 2)
            {
                int count = GameCenter.inventoryMng.GetNumberByID(feedItems[1].itemId);
                metiresNumTwo.text = count.ToString();
                if (count < 1)
                {
                    exTwo.GetComponentInChildren<UISpriteEx>().IsGray = UISpriteEx.ColorGray.Gray;
                    exTwo.GetComponentInChildren<BoxCollider>().enabled = false;
                }
            }
            if (feedItems.Count >= 3)
            {
                int count = GameCenter.inventoryMng.GetNumberByID(feedItems[2].itemId);
                metiresNumThree.text = count.ToString();
                if (count < 1)
                {
                    exThree.GetComponentInChildren<UISpriteEx>().IsGray = UISpriteEx.ColorGray.Gray;
                    exThree.GetComponentInChildren<BoxCollider>().enabled = false;
                }
            }

        }
        else
        {
            Debug.LogError("配表有问题找策划组");
        }
        // Runs whether or not the growth config was found, so combat power and buffs still show
        // when only that table lacks the pet.
        if (configMng.GetPetRef(curInfo.Prof) != null)
        {
            fightShow.text = curInfo.Fighting.ToString();
            expPlus.text = configMng.GetPetRef(curInfo.Prof).buffOneDes;
            areaplus.text = configMng.GetPetRef(curInfo.Prof).buffTwoDes;
        }
        else
        {
            Debug.LogError("配表有问题找策划组");
        }
    }





}
