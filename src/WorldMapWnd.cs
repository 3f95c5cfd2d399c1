/*
 * Shows a cross-scene world map. Binding subscribes ReFreshMapSpot to large-map updates and calls
 * AllMapAdd. ReFreshMapSpot fills each spot from the map data, flagging the scene the player is
 * in. A spot's CloseWnd event closes this window.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 跨场景小地图
/// </summary>
public class WorldMapWnd : SubWnd
{
    public GameObject closeBtn;
    public SingleMapSpot[] mapSpots;

    private void Awake()
    {
        // Spot events are wired once in Awake, so a spot moving the player closes this window.
        UIEventListener.Get(this.closeBtn.gameObject).onClick += OnClickClose;
        for (int i = 0; i < mapSpots.Length; i++)
        {
            mapSpots[i].CloseWnd += CloseThisWnd;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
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
            GameCenter.largeMapMng.UpdateLargeMap += ReFreshMapSpot;
            GameCenter.largeMapMng.AllMapAdd();
        }
        else
        {
            GameCenter.largeMapMng.UpdateLargeMap -= ReFreshMapSpot;
        }
    }

    private void OnClickClose(GameObject _obj)
    {
        this.CloseUI();
    }

    private void ReFreshMapSpot()
    {
        Dictionary<int, LargeMapInfo> mapDic = GameCenter.largeMapMng.LargeMapDic;
        int sceneID = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
        foreach (int index in mapDic.Keys)
        {
            // Key n fills mapSpots[n - 1], so key 1 goes to the first spot. Keys above the spot
            // count are skipped. The flag is true for the map whose TargetScene is the player's
            // scene.
            if (index <= mapSpots.Length)
            {
                mapSpots[index - 1].FillMapSpot(mapDic[index], sceneID == mapDic[index].TargetScene);
            }
        }
    }

    /// <summary>
    /// 移动到正常场景的点后，关闭大地图界面
    /// </summary>
    private void CloseThisWnd()
    {
        this.CloseUI();
    }
}
