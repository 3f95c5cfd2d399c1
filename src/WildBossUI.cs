/*
 * Fills one entry of the wild-boss list. CreateNew instantiates the prefab under a parent, makes
 * sure it has a WildBossUI component, and calls SetData. SetData reads the name and icon from
 * config, then switches the type, fresh/killed and alert markers based on wildBossMng state. A
 * click on bossObj runs the supplied callback, with the boss's BossWildRef stored as the listener
 * parameter.
 */
using UnityEngine;

public class WildBossUI : MonoBehaviour
{    
    public UILabel bossName;

    public UISpriteEx icon;

    public GameObject fresh;

    public GameObject killed;

    public GameObject together;

    public GameObject fight;

    public GameObject alertObj;

    public GameObject bossObj;

    private WildBossInfo curInfo;   


    public void SetData(BossWildRef _refData, UIEventListener.VoidDelegate _callback)
    {
        if (bossName != null)
        {
            bossName.text = "[b]" + _refData.name.ToString();
        }

        MonsterRef monsterRef = ConfigMng.Instance.GetMonsterRef(_refData.bossId);
        if (monsterRef != null)
        {
            if (icon != null)
            {
                icon.spriteName = monsterRef.res;
            }
        }
        else
        {
            Debug.LogError("怪物表中找不到id为：" + _refData.bossId + " 的配置");
        }

        // May be null for a boss the manager has no info for; the state check below then shows it
        // as killed.
        curInfo = GameCenter.wildBossMng.GetWildBossInfoById(_refData.bossId);
        
        // Only FIGHT and TOGETHER change the markers; any other type leaves both objects as they
        // already were.
        switch (_refData.bossType)
        {
            case BossType.FIGHT:
                if (together != null)
                {
                    together.SetActive(false);
                }
                if (fight != null)
                {
                    fight.SetActive(true);
                }
                break;
            case BossType.TOGETHER:
                if (together != null)
                {
                    together.SetActive(true);
                }
                if (fight != null)
                {
                    fight.SetActive(false);
                }
                break;
        }

        // Only a BossStat of 1 counts as alive; any other value, or missing info, shows the killed
        // marker.
        if (curInfo !=null &&curInfo.BossStat == 1)
        {
            if (fresh != null)
            {
                fresh.SetActive(true);
            }
            if (killed != null)
            {
                killed.SetActive(false);
            }
        }
        else
        {
            if (fresh != null)
            {
                fresh.SetActive(false);
            }
            if (killed != null)
            {
                killed.SetActive(true);
            }           
        }

        if (GameCenter.wildBossMng.CurBossIsScreen(_refData.bossId))
        {          
            if (alertObj != null)
            {
                alertObj.SetActive(true);
            }
        }
        else
        {
            if (alertObj != null)
            {
                alertObj.SetActive(false);
            }
        }

        // Removing before adding keeps repeated SetData calls on the same cell from stacking the
        // callback, so each click runs it once.
        UIEventListener.Get(bossObj).onClick -= _callback;
        UIEventListener.Get(bossObj).onClick += _callback;
        // The shared callback reads this parameter to tell which boss was clicked.
        UIEventListener.Get(bossObj).parameter = _refData;
    }


    public static WildBossUI CreateNew(BossWildRef _refData, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject go = null;

        Object resGo = exResources.GetResource(ResourceType.GUI, "WildBoss/Single_Wildboss");
        go = Instantiate(resGo) as GameObject;
        resGo = null;

        // The parent is set before the local position and scale so that both are relative to the
        // list container.
        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        WildBossUI _bosstUI = go.GetComponent<WildBossUI>();
        if (_bosstUI == null)
        {
            // Used when the prefab lacks the component, so SetData always has an instance to run
            // on.
            _bosstUI = go.AddComponent<WildBossUI>();
        }

        _bosstUI.SetData(_refData, _callback);
        return _bosstUI;
    }

}
