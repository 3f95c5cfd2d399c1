/*
 * Drives one history row: shows the name and time, then toggles the add, praise, has-added and
 * enemy widgets. Which widgets show depends on whether the name is already a friend and on the
 * entry's HistoryState, and the add and praise buttons are wired to requests by name. There are
 * two parallel paths: MyFriendsInfo is checked through myFriendMng, and HistoryData is checked
 * through newMyFriendMng. Each CreateNewHistory overload instantiates the row prefab under a
 * parent and fills it through the matching HistorySetData.
 */
using UnityEngine;

public class HistorySingle : MonoBehaviour
{
	public UILabel time;
	public UILabel personName;
	
	public UIButton addBtn;
	
	/// <summary>
	/// Marker shown in place of the add button once the name is a friend.
	/// </summary>
	public UILabel hasAdd;

	public GameObject addObj;
	public GameObject addLab;
	
	public UIButton praiseBtn;

	public GameObject praiseLab;
	public GameObject hasPraise;

	/// <summary>
	/// Shown only in the Enemy state, where addObj is hidden.
	/// </summary>
	public GameObject enemyObj;
	
	public GameObject historyObj;
	
	public void HistorySetData(MyFriendsInfo info,UIEventListener.VoidDelegate _callback)
	{
		if (personName != null) { 
			personName.text = "[b]"+info.HistoryName;
		}
		if (time != null) {
			time.text = "[b]"+info.HistoryTime;
		}
		
		// Remove-then-add keeps a reused row from stacking the click callback. The entry is passed
		// along as the listener parameter.
		UIEventListener.Get (historyObj).onClick -= _callback;
		UIEventListener.Get (historyObj).onClick += _callback;
		UIEventListener.Get (historyObj).parameter = info;

		// hasAdd starts hidden and is shown again only in the friend branch.
		if(hasAdd != null)
		{
			hasAdd.gameObject.SetActive(false);
		}
		
		// Friends lose the add button and show the has-added marker. The state checks below then
		// choose which labels and praise widgets appear.
		if(GameCenter.myFriendMng.CheckPlayerIsMyFriends(info.HistoryName))
		{		
			if(addBtn != null)
			{
				addBtn.gameObject.SetActive(false);
			}
			if(hasAdd != null)
			{
				hasAdd.gameObject.SetActive(true);
			}
			if(enemyObj != null)
			{
				enemyObj.gameObject.SetActive(false);
			}
			
			// A HistoryState other than the three handled here leaves the state-dependent widgets
			// as the previous fill set them.
			if(info.HistoryState == HistoryState.AddFriends)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(true);
				}
				if(addLab != null)
				{
					addLab.gameObject.SetActive(true);
				}
				if(praiseBtn != null)
				{
					praiseBtn.gameObject.SetActive(false);
				}
				if(praiseLab != null)
				{
					praiseLab.gameObject.SetActive(false);
				}
				
			}
			else if(info.HistoryState == HistoryState.Praise)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(true);
				}
				if(addLab != null)
				{
					addLab.gameObject.SetActive(false);
				}
				if(praiseLab != null)
				{
					praiseLab.gameObject.SetActive(true);
				}
				
				// An already-praised name shows the has-praised marker instead of the praise
				// button.
				if(GameCenter.myFriendMng.CheckPlayerIsPraiseByName(info.HistoryName))
				{

					if(praiseBtn != null)
					{
						praiseBtn.gameObject.SetActive(false);
					}
					if(hasPraise != null)
					{
						hasPraise.gameObject.SetActive(true);
					}
				}
				else
				{

					if(praiseBtn != null)
					{
						praiseBtn.gameObject.SetActive(true);
					}
					if(hasPraise != null)
					{
						hasPraise.gameObject.SetActive(false);
					}
				}
			}
			else if(info.HistoryState == HistoryState.Enemy)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(false);
				}
				if(enemyObj != null)
				{
					enemyObj.gameObject.SetActive(true);
				}
						
			}
		}
		else
		{
			// Non-friends keep the add button visible in the add and praise states, but the praise
			// button stays hidden. The enemy state hides the whole add group and shows the enemy
			// marker.
			if(enemyObj != null)
			{
				enemyObj.gameObject.SetActive(false);
			}
			
			if(info.HistoryState == HistoryState.AddFriends)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(true);
				}
				if(addLab != null)
				{
					addLab.gameObject.SetActive(true);
				}
				if(addBtn != null)
				{
					addBtn.gameObject.SetActive(true);
				}
				if(praiseBtn != null)
				{
					praiseBtn.gameObject.SetActive(false);
				}
				if(praiseLab != null)
				{
					praiseLab.gameObject.SetActive(false);
				}
				if(hasPraise != null)
				{
					hasPraise.gameObject.SetActive(false);
				}
				
			}
			else if(info.HistoryState == HistoryState.Praise)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(true);
				}
				if(addLab != null)
				{
					addLab.gameObject.SetActive(false);
				}
				if(addBtn != null)
				{
					addBtn.gameObject.SetActive(true);
				}
				if(praiseBtn != null)
				{
					praiseBtn.gameObject.SetActive(false);
				}
				if(praiseLab != null)
				{
					praiseLab.gameObject.SetActive(false);
				}
				if(hasPraise != null)
				{
					hasPraise.gameObject.SetActive(false);
				}
				
			}else if(info.HistoryState == HistoryState.Enemy)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(false);
				}
				if(enemyObj != null)
				{
					enemyObj.gameObject.SetActive(true);
				}
			}
		}
		
		// Assigning with = replaces any earlier handler, so refilling a reused row binds only the
		// current name. The add request is sent by name.
		UIEventListener.Get (addBtn.gameObject).onClick = delegate(GameObject x) {
			
			GameCenter.myFriendMng.C2S_RequestAddSearch(info.HistoryName);
			
		};
		UIEventListener.Get (praiseBtn.gameObject).onClick = delegate(GameObject x) {
			
		};
	}
	
	/// <summary>
	/// Factory for the MyFriendsInfo path. The callback is passed through to HistorySetData and
	/// becomes the row's click handler.
	/// </summary>
	public static HistorySingle CreateNewHistory(MyFriendsInfo info,Transform _parent,UIEventListener.VoidDelegate _callback)
	{
		
		GameObject go = null;
		
		Object prefab = exResources.GetResource(ResourceType.GUI,"Friend_pane/Single_historyBar");
		
		go = Object.Instantiate(prefab) as GameObject;
		prefab = null;
		go.transform.parent = _parent;
		go.SetActive(true);
		
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		
		HistorySingle history = go.GetComponent<HistorySingle>();
		if (history == null)
		{
			history = go.AddComponent<HistorySingle>();
		}
		
		history.HistorySetData(info,_callback);
		
		return history;
	}
	/// <summary>
	/// Fills the row from HistoryData. HistoryItemsWnd calls this both for newly created rows and
	/// for reused pool rows.
	/// </summary>
	public void HistorySetData(HistoryData info)
	{
		if (personName != null) { 
			personName.text = "[b]"+info.historyName;

		}
		if (time != null) {
			time.text = "[b]"+info.historyTime;

		}
		
		if(hasAdd != null)
		{
			hasAdd.gameObject.SetActive(false);
		}
		
		// The friend, praise and online checks here all go through newMyFriendMng, the same
		// manager HistoryItemsWnd reads the list from.
		if(GameCenter.newMyFriendMng.CheckPlayerIsMyFriends(info.historyName))
		{
			if(addBtn != null)
			{
				addBtn.gameObject.SetActive(false);
			}
			if(hasAdd != null)
			{
				hasAdd.gameObject.SetActive(true);
			}
			if(enemyObj != null)
			{
				enemyObj.gameObject.SetActive(false);
			}
			
			// In this path a friend in the add state can still be praised: the button shows unless
			// CheckPlayerIsPraiseByName reports the name as already praised.
			if(info.historyState == HistoryState.AddFriends)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(true);
				}
				if(addLab != null)
				{
					addLab.gameObject.SetActive(true);
				}
				
				if(praiseLab != null)
				{
					praiseLab.gameObject.SetActive(false);
				}
				
				if(GameCenter.newMyFriendMng.CheckPlayerIsPraiseByName(info.historyName))
				{
					if(praiseBtn != null)
					{
						praiseBtn.gameObject.SetActive(false);
					}
					if(hasPraise != null)
					{
						hasPraise.gameObject.SetActive(true);
					}
				}
				else
				{
					if(praiseBtn != null)
					{
						praiseBtn.gameObject.SetActive(true);
					}
					if(hasPraise != null)
					{
						hasPraise.gameObject.SetActive(false);
					}
					
				}
			}
			else if(info.historyState == HistoryState.Praise)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(true);
				}
				if(addLab != null)
				{
					addLab.gameObject.SetActive(false);
				}
				
				if(praiseLab != null)
				{
					praiseLab.gameObject.SetActive(true);
				}
				
				// The praise button shows only for a friend who is not yet praised and is online.
				// An offline, unpraised friend gets neither the button nor the has-praised marker.
				if(GameCenter.newMyFriendMng.CheckPlayerIsPraiseByName(info.historyName))
				{
					if(praiseBtn != null)
					{
						praiseBtn.gameObject.SetActive(false);
					}
					if(hasPraise != null)
					{
						hasPraise.gameObject.SetActive(true);
					}
				}
				else if(GameCenter.newMyFriendMng.CheckPlayerIsOnlineByName(info.historyName))
				{
					if(praiseBtn != null)
					{
						praiseBtn.gameObject.SetActive(true);
					}
					if(hasPraise != null)
					{
						hasPraise.gameObject.SetActive(false);
					}
				}
				else
				{
					if(praiseBtn != null)
					{
						praiseBtn.gameObject.SetActive(false);
					}
					if(hasPraise != null)
					{
						hasPraise.gameObject.SetActive(false);
					}
				}
			}
			else if(info.historyState == HistoryState.Enemy)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(false);
				}
				if(enemyObj != null)
				{
					enemyObj.gameObject.SetActive(true);
				}
				
			}
		}
		else
		{
			// Non-friend rows never show the praise button. In the praise state, praiseLab is
			// still shown next to the add button.
			if(enemyObj != null)
			{
				enemyObj.gameObject.SetActive(false);
			}
			
			if(info.historyState == HistoryState.AddFriends)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(true);
				}
				if(addLab != null)
				{
					addLab.gameObject.SetActive(true);
				}
				if(addBtn != null)
				{
					addBtn.gameObject.SetActive(true);
				}
				if(praiseBtn != null)
				{
					praiseBtn.gameObject.SetActive(false);
				}
				if(praiseLab != null)
				{
					praiseLab.gameObject.SetActive(false);
				}
				if(hasPraise != null)
				{
					hasPraise.gameObject.SetActive(false);
				}
				
			}
			else if(info.historyState == HistoryState.Praise)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(true);
				}
				if(addLab != null)
				{
					addLab.gameObject.SetActive(false);
				}
				if(addBtn != null)
				{
					addBtn.gameObject.SetActive(true);
				}
				if(praiseBtn != null)
				{
					praiseBtn.gameObject.SetActive(false);
				}
				if(praiseLab != null)
				{
					praiseLab.gameObject.SetActive(true);
				}
				if(hasPraise != null)
				{
					hasPraise.gameObject.SetActive(false);
				}
				
			}else if(info.historyState == HistoryState.Enemy)
			{
				if(addObj != null)
				{
					addObj.gameObject.SetActive(false);
				}
				if(enemyObj != null)
				{
					enemyObj.gameObject.SetActive(true);
				}
			}
		}
		
		// Both buttons are rebound with = on every fill, so a pooled row sends requests only for
		// its current name. The praise request goes through myFriendMng by name.
		UIEventListener.Get (addBtn.gameObject).onClick = delegate(GameObject x) {
			
			GameCenter.myFriendMng.C2S_RequestAddSearch(info.historyName);
			
		};
		UIEventListener.Get (praiseBtn.gameObject).onClick = delegate(GameObject x) {
			
			GameCenter.myFriendMng.C2S_AskNamePraise(info.historyName);
			
		};
	}
	
	/// <summary>
	/// Factory used by HistoryItemsWnd for new pool rows. Each call loads and instantiates a fresh
	/// copy of the prefab under the given parent.
	/// </summary>
	public static HistorySingle CreateNewHistory(HistoryData info,Transform _parent)
	{
		
		GameObject go = null;
		
		Object prefab = exResources.GetResource(ResourceType.GUI,"Friend_pane/Single_historyBar");
		
		go = Object.Instantiate(prefab) as GameObject;
		prefab = null;
		go.transform.parent = _parent;
		go.SetActive(true);
		
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		
		HistorySingle history = go.GetComponent<HistorySingle>();
		if (history == null)
		{
			history = go.AddComponent<HistorySingle>();
		}
		
		history.HistorySetData(info);
		
		return history;
	}

}
