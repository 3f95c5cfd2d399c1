/*
 * Shows the guild dungeon roster as a grid of GuildDungeonPartPlayerUI rows. Refresh runs when the
 * window opens, and also whenever guildMng raises OnGetDungeonPlayerEvent while HandEvent has it
 * bound. Each refresh reads MyGuildInfo.DungeonPlayerDic and hides every grid child. It then
 * reactivates or creates one row per player, keyed by uid in allItems. Rows are reused and not
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildDungeonPlayerWnd : GUIBase {

    //UI屬性
    public UILabel playerNumLab;
    public UIGrid grid;
    public GuildDungeonPartPlayerUI playerPrefab;

    //數據
    protected Dictionary<ulong, GuildDungeonPartPlayerUI> allItems = new Dictionary<ulong, GuildDungeonPartPlayerUI>();
    protected List<GuildNewDungeonData> selfList = new List<GuildNewDungeonData>();
    protected List<GuildNewDungeonData> playerList = new List<GuildNewDungeonData>();

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
    }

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
            GameCenter.guildMng.OnGetDungeonPlayerEvent += Refresh;
        }
        else
        {
            GameCenter.guildMng.OnGetDungeonPlayerEvent -= Refresh;
        }
    }

    private void Refresh()
    {
        FDictionary playerDic = GameCenter.guildMng.MyGuildInfo.DungeonPlayerDic;

        if (playerNumLab != null)
        {
            playerNumLab.text = GameCenter.guildMng.MyGuildInfo.DungeonPlayerDic.Count.ToString();
        }

        // Hiding every child first is what takes away players no longer in the dictionary; rows
        // for current players are switched back on in the loop below.
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }

        foreach (GuildNewDungeonData playerData in playerDic.Values)
        {
            if (!allItems.ContainsKey(playerData.uid))
            {
                GuildDungeonPartPlayerUI itemUI = CreateNew(playerData, grid.transform);

                itemUI.SetDataPlayer(playerData);

                allItems.Add(playerData.uid, itemUI);
            }
            else
            {
                allItems[playerData.uid].SetDataPlayer(playerData);

                allItems[playerData.uid].gameObject.SetActive(true);
            }
        }

        if (grid != null)
        {
            grid.Reposition();
        }
    }

    /// <summary>
    /// The caller fills the row afterwards; resetting local position and scale after parenting
    /// keeps the copy from carrying its old world placement, and activation covers a prefab saved
    /// inactive.
    /// </summary>
    public GuildDungeonPartPlayerUI CreateNew(GuildNewDungeonData _info, Transform _parent)
    {
        GuildDungeonPartPlayerUI wantedItem = Instantiate(playerPrefab);
        wantedItem.transform.parent = _parent;
        wantedItem.transform.localPosition = Vector3.zero;
        wantedItem.transform.localScale = Vector3.one;

        wantedItem.gameObject.SetActive(true);

        return wantedItem;
    }
}
