/*
 * Shows one reward tied to the dungeon clear count and lets the player claim it. Its state comes
 * from comparing dungeonMng.dungenTimes with the reward's required time and from checking
 * haveGetRewardList. The claim button sends C2S_ReqGetReward with the reward id.
 */
using UnityEngine;

public class DungenRewardItem : MonoBehaviour
{

	#region public members

	public ItemUI itemUI;
	public UISpriteEx itemSp;
	public GameObject finshGo;
	
	public GameObject canGetEffect;
	public UILabel num;
	public UIButton getRewadBtn;
	
	
	#endregion


	#region private members

	#endregion


	#region MonoBehaviour methods


	#endregion
	
	public void RefreshRewardItem(DungenrewardRef _refData)
	{
		if (_refData != null)
		{
			EquipmentInfo equip = new EquipmentInfo(_refData.itemid,_refData.itemnum, EquipmentBelongTo.PREVIEW);
			
			if (itemUI != null)
			{
				itemUI.FillInfo(equip);
			}
		
			// There are three looks. Below the threshold, the icon is gray with a progress text
			// such as 3/5. Once reached but unclaimed, the effect shows. Once reached and claimed,
			// the finish mark shows instead of the effect.
			if (GameCenter.dungeonMng.dungenTimes >= _refData.time)
			{
				if (canGetEffect != null)
				{
					canGetEffect.SetActive(true);
				}
				
                if (num != null)
                {
                    num.gameObject.SetActive(false);
                }
				
				if (finshGo != null)
				{
					finshGo.SetActive(false);
				}
				
				if (itemSp != null)
				{
                    itemSp.IsGray = UISpriteEx.ColorGray.normal;
				}
				
				if (!GameCenter.dungeonMng.haveGetRewardList.Contains(_refData.id))
                {
					if (finshGo != null)
					{
						finshGo.SetActive(false);
					}
				}
				else 
				{
					if (finshGo != null)
					{
						finshGo.SetActive(true);
					}
					
					if (canGetEffect != null)
					{
						canGetEffect.SetActive(false);
					}
				}
			}
			else
			{
				if (canGetEffect != null)
				{
					canGetEffect.SetActive(false);
				}
				
				if (itemSp != null)
				{
                    itemSp.IsGray = UISpriteEx.ColorGray.Gray;
				}
				
				if (num != null)
				{
					num.gameObject.SetActive(true);
					num.text = "通关副本 " + GameCenter.dungeonMng.dungenTimes + "/" + _refData.time+ "次";
				}
				
				if (finshGo != null)
				{
					finshGo.SetActive(false);
				}
			}
			
			if (getRewadBtn != null)
			{
				UIEventListener.Get(getRewadBtn.gameObject).onClick = (GameObject go) =>
				{
					// The click checks the threshold again at click time. When the bag is full it
					// sends nothing and shows the bag-full message instead.
					if (GameCenter.dungeonMng.dungenTimes >= _refData.time)
					{
						if (GameCenter.inventoryMng.IsBagFull)
						{
							GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.BagFull);
						}
						else
						{
							GameCenter.dungeonMng.C2S_ReqGetReward(_refData.id);
						}
						
					}
				};
			}
		}
	}
}
