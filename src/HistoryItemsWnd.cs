/*
 * Window that lists history rows. On open, and on each history or friend-list update, it rebuilds
 * the manager's historyList from HistoryDictionary and sorts it with NewHistoryComparer. It then
 * fills a pool of HistorySingle rows under historygrid and repositions the grid. The add-all
 * button sends a single friend request action that covers the whole history.
 */
using UnityEngine;
using System.Collections.Generic;

public class HistoryItemsWnd : GUIBase
{
	public GameObject closeHistoryBtn;
	public GameObject addAllHisBtn;
	public UIExGrid historygrid;
	
	/// <summary>
	/// Row pool keyed by list index. Keys are always 0..Count-1, because a row is only added at the
	/// first index the loop finds missing. HideAllDate relies on this.
	/// </summary>
	private Dictionary<int,HistorySingle>historyAllItems = new Dictionary<int, HistorySingle>();
	
	private void Awake ()
	{
		mutualExclusion = true;
		layer = GUIZLayer.MIDDLEWINDOW;
		if (closeHistoryBtn != null) {
			UIEventListener.Get (closeHistoryBtn.gameObject).onClick = CloseHistoryWnd;
		}
		if (addAllHisBtn != null) {
			UIEventListener.Get (addAllHisBtn.gameObject).onClick = AddAllHistory;
		}
	}
	
	protected override void OnOpen ()
	{
		base.OnOpen ();
		RefreshHistory ();
	}
	
	protected override void OnClose ()
	{
		base.OnClose ();
	}
	
	protected override void HandEvent (bool _bind)
	{
		base.HandEvent (_bind);
		if (_bind) {
			// Friend-list changes also trigger a refresh, because each row's add and praise
			// widgets depend on whether the name is already a friend.
			GameCenter.newMyFriendMng.OnHistoryInfoUpdate += RefreshHistory;
			GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate += RefreshHistory;
		} else {
			GameCenter.newMyFriendMng.OnHistoryInfoUpdate -= RefreshHistory;
			GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate -= RefreshHistory;
		}
	}
	
	private void CloseHistoryWnd (GameObject _go)
	{
		GameCenter.uIMng.ReleaseGUI (GUIType.HISTORYITEMS);
	}
	
	private void AddAllHistory (GameObject _go)
	{
		GameCenter.myFriendMng.C2S_RequestFriends (MyFriendActionType.AskForHistoryAdd);
	}
	
	public void RefreshHistory ()
	{
		HideAllDate ();
		
		FDictionary historyDic = GameCenter.newMyFriendMng.HistoryDictionary;
		
		GameCenter.newMyFriendMng.historyList.Clear ();
		
		foreach (var fKey in historyDic.Keys) {
			GameCenter.newMyFriendMng.historyList.Add (historyDic[fKey] as HistoryData);
			GameCenter.newMyFriendMng.historyList.Sort (NewHistoryComparer.Instance);
		}
		
		// Rows are reused by index. With 5 pooled rows and 3 entries, rows 0-2 are refilled and
		// shown, while rows 3-4 stay hidden by HideAllDate.
		for (int i = 0; i < GameCenter.newMyFriendMng.historyList.Count; i++) {
			if (!historyAllItems.ContainsKey(i)) {
				historyAllItems.Add (i, HistorySingle.CreateNewHistory (GameCenter.newMyFriendMng.historyList[i], historygrid.transform));

			} else {
				historyAllItems[i].HistorySetData (GameCenter.newMyFriendMng.historyList[i]);
				historyAllItems[i].gameObject.SetActive (true);

			}
		}

		if (historygrid != null) {
			historygrid.Reposition ();
		}
	}
	
	private void HideAllDate ()
	{
		for (int i = 0; i < historyAllItems.Count; i++) {
			historyAllItems [i].gameObject.SetActive (false);
		}
	}

}
