using System;
using UnityEngine;

/// <summary>
/// A spot of the world map: shown once the player may fly there, marked when it is the player's
/// scene; a click on another scene's spot flies there and closes the map.
/// </summary>
public class SingleMapSpot : MonoBehaviour
{
    public UILabel mapName;
    public GameObject curSceneGo;

    protected LargeMapInfo mapInfo;
    protected bool isCurScene;

    public event Action CloseWnd;

    public void FillMapSpot(LargeMapInfo info, bool _isCurScene)
    {
        mapInfo = info;
        isCurScene = _isCurScene;
        gameObject.SetActive(true);
        mapName.text = info.MapName;
        curSceneGo.SetActive(isCurScene);
    }

    void OnClick()
    {
        if (mapInfo != null && !isCurScene)
        {
            GameCenter.largeMapMng.C2S_FlyToMap(mapInfo.ID);
            if (CloseWnd != null)
            {
                CloseWnd();
            }
        }
    }
}
