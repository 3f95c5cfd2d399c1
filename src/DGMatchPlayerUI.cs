/*
 * Fills one row of a ready list, showing name, level, profession head icon and a ready or
 * not-ready mark. The data comes from a DungeonInfo for dungeon matching or a TeamMenberInfo for a
 * battlefield team. Each static CreateNew instantiates its own prefab under a parent, makes sure
 * the component exists and calls the matching SetData. The row is not updated later unless SetData
 * is called again.
 */
using UnityEngine;

public class DGMatchPlayerUI : MonoBehaviour
{
	#region public members

    public UILabel playerName;
    
    public UILabel lev;
    
    public UISprite icon;
    
    public UISprite readyYES;
	
	public UISprite readyNO;

	#endregion


	#region private members

	#endregion


    #region public methods

    public void SetData(DungeonInfo _info)
    {
        if (_info != null)
        {
            if (playerName != null)
            {
                // The [b] prefix is NGUI bold markup.
                playerName.text = "[b]" + _info.MatchSuccPlayerName;
            }

            if (lev != null)
            {
                lev.text = "[b]" + _info.MatchSuccPlayerLev.ToString();
            }

            // The head icon is looked up by profession id. A missing config leaves the previous
            // sprite in place and only logs an error.
            PlayerConfig cfg = ConfigMng.Instance.GetPlayerConfig(_info.MatchSuccPlayerProf);
			if (cfg != null)
			{
            	icon.spriteName = cfg.res_head_Icon;
			}
			else
			{
				Debug.LogError("角色配置表中找不到id为："+_info.MatchSuccPlayerProf+" 的配置");
			}
			
			// Not-ready is set first, so the row is right even when the ready list is null or
			// lacks this player. The check below then flips it to ready.
			if (readyNO != null)
			{
				readyNO.gameObject.SetActive(true);
			}
			
			if (readyYES != null)
			{
				readyYES.gameObject.SetActive(false);
			}
			
			//准备名单如果_info.MatchSuccPlayerName在其中就显示为已准备状态
			if (GameCenter.dungeonMng.MatchReadySuccList != null && GameCenter.dungeonMng.MatchReadySuccList.Contains(_info.MatchSuccPlayerName))
			{
				if (readyNO != null)
				{
					readyNO.gameObject.SetActive(false);
				}
				
				if (readyYES != null)
				{
					readyYES.gameObject.SetActive(true);
				}
			}
        }
    }

    public void SetData(TeamMenberInfo _info)
    {
        if (_info != null)
        {
            if (playerName != null)
            {
                playerName.text = "[b]" + _info.baseInfo.name;
            }

            if (lev != null)
            {
                lev.text = "[b]" + _info.baseInfo.lev;
            }

            PlayerConfig cfg = ConfigMng.Instance.GetPlayerConfig((int)_info.baseInfo.prof);
			if (cfg != null)
			{
            	icon.spriteName = cfg.res_head_Icon;
			}
			else
			{
				Debug.LogError("角色配置表中找不到id为："+_info.baseInfo.prof+" 的配置");
			}
			
			if (readyNO != null)
			{
				readyNO.gameObject.SetActive(true);
			}
			
			if (readyYES != null)
			{
				readyYES.gameObject.SetActive(false);
			}
			
			//准备名单如果_info.baseInfo.uid在其中就显示为已准备状态
			if (GameCenter.battleFieldMng.BattleReadyMemList != null && GameCenter.battleFieldMng.BattleReadyMemList.Contains(_info.baseInfo.uid))
			{
				if (readyNO != null)
				{
					readyNO.gameObject.SetActive(false);
				}
				
				if (readyYES != null)
				{
					readyYES.gameObject.SetActive(true);
				}
			}
        }

    }

	/// <summary>
    /// 用于副本匹配
    /// </summary>
    public static DGMatchPlayerUI CreateNew(DungeonInfo _info, Transform _parent)
    {
        GameObject go = null;

        // Each overload loads its own prefab path from the GUI resources.
        Object resObj = exResources.GetResource(ResourceType.GUI, "Dungeon/dungenReadyMate");

        go = Object.Instantiate(resObj) as GameObject;

        // Local position and scale are reset after parenting, so the row sits at the parent's
        // origin at unit scale.
        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        
        DGMatchPlayerUI playerUI = go.GetComponent<DGMatchPlayerUI>();
        // The component is added if the prefab lacks it, so SetData always has a target.
        if (playerUI == null)
        {
            playerUI = go.AddComponent<DGMatchPlayerUI>();
        }

        playerUI.SetData(_info);
        
        resObj = null;
 
		
        return playerUI;
    }

    /// <summary>
    /// 用于战场
    /// </summary>
    public static DGMatchPlayerUI CreateNew(TeamMenberInfo _info, Transform _parent)
    {
        GameObject go = null;

        Object resObj = exResources.GetResource(ResourceType.GUI, "Dungeon/dungenReadyMate(1)");

        go = Object.Instantiate(resObj) as GameObject;

        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        DGMatchPlayerUI playerUI = go.GetComponent<DGMatchPlayerUI>();
        if (playerUI == null)
        {
            playerUI = go.AddComponent<DGMatchPlayerUI>();
        }

        playerUI.SetData(_info);

        resObj = null;
		
        return playerUI;
    }

    #endregion


}
