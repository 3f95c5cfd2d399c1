/*
 * Fills one blacklist row from either a MyFriendsInfo or a BlacklistData entry. It sets a bold
 * name and level, looks up the head icon in the player config by the entry's prop id, and adds a
 * click handler on blackListObj. CreateNewBlackList instantiates the row prefab under a parent,
 * resets its local placement, makes sure the component exists and fills it through the
 * MyFriendsInfo overload.
 */
using UnityEngine;

public class BlackListSingle : MonoBehaviour
{
	public UISpriteEx icon;
	public UILabel playerName;
	public UILabel lv;
	public GameObject blackListObj;
	
	public void BlackListSetData(MyFriendsInfo info,UIEventListener.VoidDelegate _callback)
	{
		if (playerName != null) { 
			playerName.text = "[b]"+info.BlackListName;
		}
		if (lv != null) {
			lv.text = "[b]"+info.BlackListLev.ToString ();
		}
		PlayerConfig config = ConfigMng.Instance.GetPlayerConfig (info.BlackListProp);
		if (config != null) {
			if (icon != null) {
				icon.spriteName = config.res_head_Icon;
			}
		} else {
			Debug.LogError ("角色表中找不到id为："+info.BlackListProp + " 的配置");
		}

		// Removing before adding keeps a reused row from firing the callback twice. The entry is
		// stored as the listener's parameter so one shared handler can tell which row was clicked.
		UIEventListener.Get (blackListObj).onClick -= _callback;
		UIEventListener.Get (blackListObj).onClick += _callback;
		UIEventListener.Get (blackListObj).parameter = info;
	}

	public void BlackListSetData(BlacklistData info,UIEventListener.VoidDelegate _callback)
	{
		if (playerName != null) { 
			playerName.text = "[b]"+info.blackListName;
		}
		if (lv != null) {
			lv.text = "[b]"+info.blackListLev.ToString ();
		}
		PlayerConfig config = ConfigMng.Instance.GetPlayerConfig (info.blackListProp);
		if (config != null) {
			if (icon != null) {
				icon.spriteName = config.res_head_Icon;
			}
		} else {
			Debug.LogError ("角色表中找不到id为："+info.blackListProp + " 的配置");
		}
		
		UIEventListener.Get (blackListObj).onClick -= _callback;
		UIEventListener.Get (blackListObj).onClick += _callback;
		UIEventListener.Get (blackListObj).parameter = info;
	}

	public static BlackListSingle CreateNewBlackList(MyFriendsInfo info,Transform _parent,UIEventListener.VoidDelegate _callback)
	{
		
		GameObject go = null;
		
		Object prefab = exResources.GetResource(ResourceType.GUI,"Friend_pane/Single_Blacklist");
		
		go = Object.Instantiate(prefab) as GameObject;
		go.transform.parent = _parent;
		go.SetActive(true);
		
		prefab = null;
		// Zero local position and unit scale are set after reparenting, so the row starts at its
		// parent's origin without carrying over any scale.
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		
		BlackListSingle blackList = go.GetComponent<BlackListSingle>();
		if (blackList == null)
		{
			blackList = go.AddComponent<BlackListSingle>();
		}
		
		blackList.BlackListSetData(info,_callback);
		
		return blackList;
	}
}
