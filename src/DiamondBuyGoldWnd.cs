/*
 * A top-layer window that shows the inventory manager's Times count and, for the current purchase
 * tier, its diamond cost and gold reward. When no tier config exists, it shows a fallback panel
 * instead. HandEvent binds Refresh to DiamondBuyGoldSuccessEvent, so the window redraws whenever
 * that event fires after a C2S_DiamondBuyGold request.
 */
using UnityEngine;

public class DiamondBuyGoldWnd : GUIBase
{
    public UILabel times;

    public UILabel diamond;

    public UILabel gold;
	
	public GameObject haveObj;
	
	public GameObject noneObj;


	#region MonoBehaviour methods

	private void Awake()
	{
        mutualExclusion = false;
		layer = GUIZLayer.TOPWINDOW;
	}

	private void OnEnable()
	{
		
	}
	
	private void OnDisable()
	{
		// Removes the handler again on disable, which also covers the window being disabled
		// without a HandEvent(false) call.
		GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -= Refresh;
	}

	#endregion
	
	private void Refresh()
	{
        BuyGoldRef curConfig = GameCenter.inventoryMng.CurBuyGoldRef;

        times.text = GameCenter.inventoryMng.Times.ToString();
        diamond.text = curConfig == null ? string.Empty : curConfig.diamondCost.ToString();
        gold.text = curConfig == null ? string.Empty : curConfig.goldReward.ToString();
		
		
        // Exactly one of the two panels is visible, chosen by whether a tier config exists.
        haveObj.SetActive(curConfig != null);
        noneObj.SetActive(curConfig == null);
	}
	
	#region operate method
	protected override void OnOpen()
    {
		base.OnOpen();
        Refresh();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}
	
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		
		if (_bind)
		{
			GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent += Refresh;
		}
		else
		{
			GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -= Refresh;
		}
		
	}
	
    public void DiamondBuyGold()
    {
        GameCenter.inventoryMng.C2S_DiamondBuyGold();
    }

	public void CloseDiamondBuyGoldWnd()
	{
        GameCenter.uIMng.ReleaseGUI(GUIType.DIAMONDBUYGOLD);
	}

	#endregion
}
