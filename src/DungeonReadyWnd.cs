/*
 * Runs the ready-check window shown after a dungeon match. It shows the dungeon group name and one
 * row per matched player, counts down, and lets the player ready up or quit. Refresh runs on open
 * and again whenever the dungeon manager raises its player-list or ready-list events, and it
 * reuses rows keyed by player name. Opening the window clears the manager's IsNeedOpenDungeonReady
 * flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DungeonReadyWnd : GUIBase
{
	public UIGrid grid;

	public GameObject readyBtn;

	public GameObject quitBtn;

	public UILabel dungeonName;

	public UILabel waitTime;

	private Dictionary<string, DGMatchPlayerUI> allItems = new Dictionary<string, DGMatchPlayerUI>();

	/// <summary>
	/// Seconds shown on the wait label. It is set only here, not on reopen.
	/// </summary>
	private int countdown = 15;

	private void Awake()
	{
		mutualExclusion = true;
		layer = GUIZLayer.TIP;
		if (readyBtn != null)
		{
			UIEventListener.Get(readyBtn.gameObject).onClick = OnClickReady;
		}
		if (quitBtn != null)
		{
			UIEventListener.Get(quitBtn.gameObject).onClick = OnClickQiut;
		}
	}

	private void Start()
	{
		// The countdown starts in Start rather than OnOpen.
		StartCoroutine(changeTime());
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		GameCenter.dungeonMng.IsNeedOpenDungeonReady = false;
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
			GameCenter.dungeonMng.OnDGMatchPlayerUpdate += Refresh;
			GameCenter.dungeonMng.OnMatchReadySuccUpdate += Refresh;
		}
		else
		{
			GameCenter.dungeonMng.OnDGMatchPlayerUpdate -= Refresh;
			GameCenter.dungeonMng.OnMatchReadySuccUpdate -= Refresh;
		}
	}

	private void OnClickReady(GameObject _obj)
	{
		GameCenter.dungeonMng.C2S_MatchReadyWndReady();
		if (readyBtn != null)
		{
			// The button is hidden right away. Refresh shows it again if the player's name is not
			// yet in the ready list.
			readyBtn.SetActive(false);
		}
	}

	private void OnClickQiut(GameObject _obj)
	{
		// Team leaders and solo players cancel at once. Other team members must accept message 108
		// first.
		if (GameCenter.teamMng.isInTeam)
		{
			if (GameCenter.teamMng.isLeader)
			{
				GameCenter.dungeonMng.C2S_MatchReadyWndCancle();
			}
			else
			{
				GameCenter.messageMng.AddClientMsg(108, delegate
				{
					QiutResult();
				}, delegate
				{
				});
			}
		}
		else
		{
			GameCenter.dungeonMng.C2S_MatchReadyWndCancle();
		}
	}

	protected MessageST.MessDel QiutResult()
	{
		GameCenter.dungeonMng.C2S_MatchReadyWndCancle();
		// The returned value is not used by the confirmation callback.
		return null;
	}

	private IEnumerator changeTime()
	{
		// Shows 15 down to 0, once per second, then stops.
		while (countdown > -1)
		{
			if (waitTime != null)
			{
				waitTime.text = "[b]" + countdown;
			}
			yield return new WaitForSeconds(1f);
			countdown--;
		}
	}

	public void Refresh()
	{
		DungeonGroupRef dungeonGroupRef = ConfigMng.Instance.GetDungeonGroupRef(GameCenter.dungeonMng.MatchSuccGroupID);
		if (dungeonGroupRef != null)
		{
			if (dungeonName != null)
			{
				dungeonName.text = "[b]" + dungeonGroupRef.name;
			}
		}
		else
		{
			Debug.LogError("副本组表中找不到id为：" + GameCenter.dungeonMng.MatchSuccGroupID + " 的配置");
		}
		FDictionary dGMatchPlayerDic = GameCenter.dungeonMng.DGMatchPlayerDic;
		// Rows are keyed by player name. Rows for players no longer in the dictionary are hidden.
		foreach (DungeonInfo matchPlayer in dGMatchPlayerDic.Values)
		{
			if (!allItems.ContainsKey(matchPlayer.MatchSuccPlayerName))
			{
				// The player dictionary is indexed by player name here, so the same name keys both
				// dictionaries.
				DGMatchPlayerUI dGMatchPlayerUI = DGMatchPlayerUI.CreateNew(dGMatchPlayerDic[matchPlayer.MatchSuccPlayerName] as DungeonInfo, grid.transform);
				allItems.Add(matchPlayer.MatchSuccPlayerName, dGMatchPlayerUI);
			}
			else
			{
				allItems[matchPlayer.MatchSuccPlayerName].SetData(dGMatchPlayerDic[matchPlayer.MatchSuccPlayerName] as DungeonInfo);
				allItems[matchPlayer.MatchSuccPlayerName].gameObject.SetActive(true);
			}
		}
		foreach (KeyValuePair<string, DGMatchPlayerUI> item in allItems)
		{
			if (!dGMatchPlayerDic.ContainsKey(item.Key)) item.Value.gameObject.SetActive(false);
		}
		// Hides the ready button once the local player's name is in the ready list, and shows it
		// otherwise, which keeps state correct when the window refreshes after readying or for a
		// later match.
		if (GameCenter.dungeonMng.MatchReadySuccList.Count != 0 && GameCenter.dungeonMng.MatchReadySuccList.Contains(GameCenter.mainPlayerMng.MainPlayerInfo.Name) && readyBtn != null)
		{
			readyBtn.SetActive(false);
		}
		else if (readyBtn != null)
		{
			readyBtn.SetActive(true);
		}
	}
}
