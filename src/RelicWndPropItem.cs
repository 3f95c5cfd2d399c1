/// <summary>
/// Shows one total-attribute row with a name and a value. CreateRelicMainProp builds the row from a
/// prefab under a given parent.
/// </summary>
public class RelicWndPropItem : UnityEngine.MonoBehaviour
{
    public UILabel alltypeName;
    public UILabel alltypeValue;

    //属性显示
    public void SetDataAllProp(ActorPropertyTag _tag, int _value)
    {
        // Both labels are cleared first, so a tag with no configured name leaves the row blank
        // after the error is logged.
        if (alltypeName != null)
        {
            alltypeName.text = string.Empty;
        }
        if (alltypeValue != null)
        {
            alltypeValue.text = string.Empty;
        }
        if (ConfigMng.Instance.GetAttributeTypeName(_tag) == null)
        {
            UnityEngine.Debug.LogError("人物属性表有问题，找李明");
            return;
        }
        //属性名
        if (alltypeName != null)
        {
            alltypeName.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(_tag);
        }

        //属性值
        if (alltypeValue != null)
        {
            alltypeValue.text = "[b]" + _value.ToString();
        }
    }

    //属性加载
    public static RelicWndPropItem CreateRelicMainProp(ActorPropertyTag _tag, int _value, UnityEngine.Transform _parent)
    {
        UnityEngine.GameObject go = null;
        UnityEngine.Object prefab = exResources.GetResource(ResourceType.GUI, "Relic/Ancient_Att");
        go = UnityEngine.GameObject.Instantiate(prefab) as UnityEngine.GameObject;
        prefab = null;
        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = UnityEngine.Vector3.zero;
        go.transform.localScale = UnityEngine.Vector3.one;
        // A component is added when the prefab has none; its labels are then null and left
        // untouched.
        RelicWndPropItem item = go.GetComponent<RelicWndPropItem>();
        if (item == null)
        {
            item = go.AddComponent<RelicWndPropItem>();
        }
        item.SetDataAllProp(_tag, _value);
        return item;
    }
}
