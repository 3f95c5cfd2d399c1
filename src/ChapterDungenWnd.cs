/*
 * Shows the chapters of the current difficulty and a row of chapter rewards, and lets the player
 * switch difficulty or open the dungeon store. OnOpen subscribes FillChapterInfo and RefreshReward
 * to dungeon manager events and runs both once, and OnClose removes the same handlers. The
 * difficulty is held in GameCenter.dungeonMng.CurChapterDiff. The two buttons write it, and
 * FillChapterInfo reads it to pick the visible button and the chapter config. Reward items come
 * from a pool that starts with the scene template and grows by cloning it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChapterDungenWnd : GUIBase
{

	#region public members

	/// <summary>
	/// Fixed slots, filled in config order. A null entry is skipped but still uses up its index.
	/// </summary>
	public ChapterItemUI[] chapter = new ChapterItemUI[5];
	
	public UIGrid rewardGird;
	public GameObject rewardGo;
	public GameObject shopGo;

	public UIButton normalBtn;
    public UIButton heroBtn;
	
	#endregion


	#region private members


	#endregion


	#region MonoBehaviour methods

	/// <summary>
	/// Pool of reward objects. Index 0 is the template rewardGo, added in Awake, so the template
	/// itself becomes the first shown item.
	/// </summary>
	private List<GameObject> rewardItemList = new List<GameObject>();
	
	private List<DungenrewardRef> rewardRefList = new List<DungenrewardRef>();
		
	private void Awake()
	{
        mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;

        UIEventListener.Get(shopGo).onClick = (GameObject go) => 
		{
			
			GameCenter.uIMng.SwitchToUI(GUIType.DUNGEONSTORE, GUIType.NONE);
			
		};
		
		if (rewardGo != null)
		{
			rewardGo.SetActive(false);
			rewardItemList.Add(rewardGo);
		}
		
        if (normalBtn != null)
        {
            UIEventListener.Get(normalBtn.gameObject).onClick = (GameObject go) =>
            {
                // Hard difficulty is entered only when this function check passes. Otherwise
                // client message 476 is shown and the difficulty stays as it was.
                if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Dragon, 5))
                {
                    if (heroBtn != null)
                    {
                        heroBtn.gameObject.SetActive(true);
                    }
                    if (normalBtn != null)
                    {
                        normalBtn.gameObject.SetActive(false);
                    }
                    
                    // The normal button is the one visible in normal mode, so clicking it moves to
                    // hard. The hero button does the reverse, with no unlock check.
                    GameCenter.dungeonMng.CurChapterDiff = (int)Diff.HARD;
                    
                    FillChapterInfo();
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(476);
                }
            };
        }
		
        if (heroBtn != null)
        {
            UIEventListener.Get(heroBtn.gameObject).onClick = (GameObject go) =>
            {
                if (heroBtn != null)
                {
                    heroBtn.gameObject.SetActive(false);
                }
                if (normalBtn != null)
                {
                    normalBtn.gameObject.SetActive(true);
                }
                
                GameCenter.dungeonMng.CurChapterDiff = (int)Diff.NORMAL;
                
                FillChapterInfo();
            };
        }
	}

	#endregion

	#region operate methods

	protected override void OnOpen()
	{
		base.OnOpen();
		
		// Subscribed here and removed in OnClose. Without the removal, reopening the window would
		// add a second handler, and each event would refresh twice.
		GameCenter.dungeonMng.OnChapterRewardUpdate += RefreshReward;
        GameCenter.dungeonMng.OnDungeonInfoListUpdate += FillChapterInfo;

        RefreshReward();
        FillChapterInfo();
	}

    protected override void OnClose()
    {
        base.OnClose();

        GameCenter.dungeonMng.OnChapterRewardUpdate -= RefreshReward;
        GameCenter.dungeonMng.OnDungeonInfoListUpdate -= FillChapterInfo;
    }

    private void FillChapterInfo()
    {
        int diff = GameCenter.dungeonMng.CurChapterDiff;
        if (normalBtn != null)
        {
            normalBtn.gameObject.SetActive(diff == (int)Diff.NORMAL);
        }
        if (heroBtn != null)
        {
            heroBtn.gameObject.SetActive(diff == (int)Diff.HARD);
        }
        // Chapters fill the slots in the dictionary's enumeration order, so slot n shows the n-th
        // chapter of the chosen difficulty.
        FDictionary chapterDic = ConfigMng.Instance.GetDungenChapterDiff(diff);
        
        int index = 0;
        foreach (DungeonChapter data in chapterDic.Values)
        {
            if (chapter[index] != null)
            {
                chapter[index].gameObject.SetActive(true);
                chapter[index].RefreshChapterItem(data);
            }
           
            index++;
        }
        
        // Slots left over after the last chapter are hidden; used slots are shown again above.
        while (index < chapter.Length)
        {
            if (chapter[index] != null)
            {
                chapter[index].gameObject.SetActive(false);
            }
            ++index;
        }
    }


	private void RefreshReward()
	{
		rewardRefList.Clear();
		
		List<DungenrewardRef> firstRewardRefList = ConfigMng.Instance.GetDungenreward(true);
		List<DungenrewardRef> secondRewardRefList = ConfigMng.Instance.GetDungenreward(false);
		
		// Stays true only if every first-tier reward id is already in haveGetRewardList. For
		// example, with first-tier ids 1, 2, 3 and only 1 and 2 claimed, id 3 is still open, so
		// the first tier is shown. An empty first tier also falls through to the second tier.
		bool isHide = true;
		
		for (int i = 0; i < firstRewardRefList.Count; i ++)
		{
			int refId = firstRewardRefList[i].id;
			if (!GameCenter.dungeonMng.haveGetRewardList.Contains(refId))
			{
				isHide = false;
				break;
			}
		}
		
		if (!isHide)
		{
			rewardRefList = firstRewardRefList;
		}
		else
		{
			rewardRefList = secondRewardRefList;
		}

		if (rewardGird != null)
		{
			// Setting one line per reward places all rewards in a single row.
			rewardGird.maxPerLine = rewardRefList.Count;
		}
		
		for (int index = 0; index < rewardRefList.Count; index++)
		{
			GameObject go = null;
			// Grows the pool by cloning the template; pooled items past the new count are hidden
			// below.
			if (rewardItemList.Count <= index)
			{
				go = Object.Instantiate(rewardGo) as GameObject;
				rewardItemList.Add(go);
			}
			else
			{
				go = rewardItemList[index];	
			}
			
			go.transform.parent = rewardGo.transform.parent;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			
			DungenRewardItem item = go.GetComponent<DungenRewardItem>();
			DungenrewardRef refData = rewardRefList[index];
			if (item != null)
			{
				item.RefreshRewardItem(refData);
			}
			
			go.SetActive(true);
		}
		for (int index = rewardRefList.Count; index < rewardItemList.Count; index++)
		{
			rewardItemList[index].SetActive(false);
		}
		
		if (rewardGird != null)
		{
        	rewardGird.repositionNow = true;
		}
	}

	#endregion
}
