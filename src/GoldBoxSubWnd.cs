/// <summary>
/// Shows a chest draw window with a single draw, a ten draw and two preview grids. The draw config
/// read once in Awake supplies both prices and the two preview lists. OnOpen turns those lists into
/// item icons. Each draw button first checks free bag slots, then checks gold against the matching
/// price, and only then sends a request to the chest manager. With too few slots it sends a
/// bag-expansion request instead, and with too little gold it posts a message naming the item.
/// Every step reads goldBoxinfo, so Awake must run before OnOpen or any click.
/// </summary>
public class GoldBoxSubWnd : GUIBase
{
    public UnityEngine.GameObject requestOneBtn;    //请求领取一次
	public UnityEngine.GameObject requestTenBtn;    //请求领取十次
	public UILabel requestOneCoin;
	public UILabel requestTenCoin;

	private DrawRef goldBoxinfo;
	public UIGrid itemGrid;
	public UIGrid seniorItemGrid;

    //初始化
    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        if (requestOneBtn != null)
        {
            UIEventListener.Get(requestOneBtn).onClick = RequestOneReward;
        }
        if (requestTenBtn != null)
        {
            UIEventListener.Get(requestTenBtn).onClick = RequestTenReward;
        }

		// The draw config is fetched only here and reused by OnOpen and both click handlers. The
		// price labels are filled again on every open.
		goldBoxinfo = ConfigMng.Instance.GetDrawRef(4);
		requestOneCoin.text = goldBoxinfo.openPrice.ToString();
		requestTenCoin.text = goldBoxinfo.tenPrice.ToString();
    }

    //启用回调
    void OnEnable()
    {
    }

    //停用回调
    void OnDisable()
    {
    }

    //打开窗口响应函数
    protected override void OnOpen()
    {
        base.OnOpen();
		requestOneCoin.text = goldBoxinfo.openPrice.ToString();
		requestTenCoin.text = goldBoxinfo.tenPrice.ToString();
        RefreshReward();
    }

    //关闭窗口响应函数
    protected override void OnClose()
    {
        base.OnClose();
    }

    //事件绑定或者解除
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
        }
        else
        {
        }
    }

    //刷新诸神宝箱和神兵宝箱
	private void RefreshReward()
	{
        // The items of an earlier opening go first.
        foreach (ItemUI old in GetComponentsInChildren<ItemUI>(true))
        {
            // The search includes inactive children, so icons under hidden grids are cleared too.
            // Destroy takes effect at the end of the frame, so the old icons sit beside the new
            // ones until then.
            UnityEngine.Object.Destroy(old.gameObject);
        }
        for (int i =0; i< goldBoxinfo.desList.Count;i++)
        {
            // Each config entry becomes a preview item info. Entries from desList fill itemGrid
            // and entries from expensiveList fill seniorItemGrid, in list order.
            EquipmentInfo info = new EquipmentInfo(goldBoxinfo.desList[i], EquipmentBelongTo.PREVIEW);
            ItemUI item = ItemUI.CreatNew(itemGrid.transform, UnityEngine.Vector3.zero, UnityEngine.Vector3.one, true);
            item.FillInfo(info);
        }
        for (int i = 0; i < goldBoxinfo.expensiveList.Count; i++)
        {
            EquipmentInfo info = new EquipmentInfo(goldBoxinfo.expensiveList[i], EquipmentBelongTo.PREVIEW);
            ItemUI item = ItemUI.CreatNew(seniorItemGrid.transform, UnityEngine.Vector3.zero, UnityEngine.Vector3.one, true);
            item.FillInfo(info);
        }
	}

    //请求领取一次
    void RequestOneReward(UnityEngine.GameObject obj)
    {
		// Free slots are total minus used, and a single draw needs at least two. For example, 30
		// total and 29 used leaves 1, so the bag-expansion request is sent instead of the draw.
		if (2 <= GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum)
		{
			if(GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= goldBoxinfo.openPrice)
			{
				GameCenter.randomChestMng.C2S_AskSelectChest(4, 1);
			}
			else
			{
				GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.NeedMoreMoney, new string[] { ConfigMng.Instance.GetEquipmentRef(goldBoxinfo.openType).name });
			}
		}
		else
		{
			GameCenter.inventoryMng.C2S_ExpandBagForRandomChest();
		}
    }

    //请求领取十次
    void RequestTenReward(UnityEngine.GameObject obj)
    {
		// The ten draw needs at least eleven free slots. Its gold check uses tenPrice, not ten
		// times openPrice.
		if (11 <= GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum)
		{
			if(GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= goldBoxinfo.tenPrice)
			{
				GameCenter.randomChestMng.C2S_AskSelectChest(4, 10);
			}
			else
			{
				GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.NeedMoreMoney, new string[] { ConfigMng.Instance.GetEquipmentRef(goldBoxinfo.openType).name });
			}
		}
		else
		{
			GameCenter.inventoryMng.C2S_ExpandBagForRandomChest();
		}
    }
}
