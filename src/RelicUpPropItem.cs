/// <summary>
/// Fills one attribute row of a relic with its name and current value. While the relic is below its
/// maximum level, it also shows the next-level value beside an arrow. Values grow linearly from
/// config: baseValue plus growsValue for each level above 1. The two static factories instantiate
/// the same prefab under a parent and add this component when the prefab lacks it. One fills the
/// row through SetDataOpen and the other through SetDataUnOpen.
/// </summary>
public class RelicUpPropItem : UnityEngine.MonoBehaviour
{
    public UILabel typeName;
    public UILabel typeValue;
    public UILabel groupValue;
    public UnityEngine.GameObject arrowObj;

    //打开遗物
    public void SetDataOpen(RelicInfo _info, int i)
    {
        // Below MaxLev, the current value is placed at x 85 to leave room for the arrow and next
        // value. At the cap, only the current value shows, and it is moved to x 130.
        if (_info.ServerLv < _info.MaxLev)
        {
            //箭头设置true
            if (arrowObj != null)
            {
                arrowObj.SetActive(true);
            }

            //当前组父级设置true
            if (groupValue != null)
            {
                groupValue.gameObject.SetActive(true);
            }

            //计算基础值
            int curValue = _info.PropList[i].baseValue + (_info.PropList[i].growsValue * (_info.ServerLv - 1));

            //计算组类值
            int nextValue = curValue + _info.PropList[i].growsValue;

            //属性名
            if (typeName != null)
            {
                typeName.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(_info.PropList[i].tag);
            }

            //属性值
            if (typeValue != null)
            {
                typeValue.text = "[b]" + curValue.ToString();
                typeValue.transform.localPosition = new UnityEngine.Vector3(85f, 0f, 0f);
            }

            //组值
            if (groupValue != null)
            {
                groupValue.text = "[b]" + nextValue.ToString();
            }
        }
        else
        {
            //箭头设置false
            if (arrowObj != null)
            {
                arrowObj.SetActive(false);
            }

            //当前组父级设置false
            if (groupValue != null)
            {
                groupValue.gameObject.SetActive(false);
            }

            //计算基础值
            int curValue = _info.PropList[i].baseValue + (_info.PropList[i].growsValue * (_info.ServerLv - 1));

            //属性名
            if (typeName != null)
            {
                typeName.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(_info.PropList[i].tag);
            }

            //属性值
            if (typeValue != null)
            {
                typeValue.text = "[b]" + curValue.ToString();
                typeValue.transform.localPosition = new UnityEngine.Vector3(130f, 0f, 0f);
            }
        }

    }

    //关闭遗物
    public void SetDataUnOpen(RelicInfo _info, int i)
    {
        //箭头设置false
        if (arrowObj != null)
        {
            arrowObj.SetActive(false);
        }

        //当前组父级设置false
        if (groupValue != null)
        {
            groupValue.gameObject.SetActive(false);
        }

        //计算基础值
        int curValue = _info.PropList[i].baseValue;

        //属性名
        if (typeName != null)
        {
            typeName.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(_info.PropList[i].tag);
        }

        //属性值
        if (typeValue != null)
        {
            typeValue.text = "[b]" + curValue.ToString();
        }
    }

    //遗物打开显示
    public static RelicUpPropItem CreateRelicProp(RelicInfo info, UnityEngine.Transform _parent, int i)
    {
        UnityEngine.GameObject go = null;
        UnityEngine.Object prefab = exResources.GetResource(ResourceType.GUI, "Relic/Relic_OpenProp");
        go = UnityEngine.GameObject.Instantiate(prefab) as UnityEngine.GameObject;
        prefab = null;
        // The parent is set before local position and scale, so the zero position and unit scale
        // apply in the parent's space.
        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = UnityEngine.Vector3.zero;
        go.transform.localScale = UnityEngine.Vector3.one;
        // When the prefab has no component, one is added so the caller still gets an item. Its
        // label fields are then unset, and the null checks skip them.
        RelicUpPropItem item = go.GetComponent<RelicUpPropItem>();
        if (item == null)
        {
            item = go.AddComponent<RelicUpPropItem>();
        }
        item.SetDataOpen(info, i);
        return item;
    }

    //遗物未打开显示
    public static RelicUpPropItem CreateRelicUnProp(RelicInfo info, UnityEngine.Transform _parent, int i)
    {
        UnityEngine.GameObject go = null;
        UnityEngine.Object prefab = exResources.GetResource(ResourceType.GUI, "Relic/Relic_OpenProp");
        go = UnityEngine.GameObject.Instantiate(prefab) as UnityEngine.GameObject;
        prefab = null;
        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = UnityEngine.Vector3.zero;
        go.transform.localScale = UnityEngine.Vector3.one;
        RelicUpPropItem item = go.GetComponent<RelicUpPropItem>();
        if (item == null)
        {
            item = go.AddComponent<RelicUpPropItem>();
        }
        item.SetDataUnOpen(info, i);
        return item;
    }

}
