/*
 * Builds one property row of a relic list from a GUI prefab and fills it from a RelicInfo. The
 * name and icon are always shown, while the active-property label appears only once the server
 * reports the relic as obtained; otherwise a not-obtained marker shows instead.
 */
using System;
using UnityEngine;


public class NSwordPropItem : MonoBehaviour
{
    public UISprite pic;

    public UILabel relicName;
    public UILabel activeProp;
    public GameObject notGet;

    /// <summary>
    /// Instantiates the prefab under parent without keeping its world position, and returns its
    /// NSwordPropItem, adding one if the prefab lacks it.
    /// </summary>
    public static NSwordPropItem CreateItem(Transform parent)
    {
        GameObject go = UnityEngine.Object.Instantiate(exResources.GetResource(ResourceType.GUI, "Relic/Single_shuxing") as GameObject) as GameObject;
        go.transform.SetParent(parent, false);
        NSwordPropItem srcipt = go.GetComponent<NSwordPropItem>();
        if (srcipt != null)
        {
            return srcipt;
        }
        else
        {
            return go.AddComponent<NSwordPropItem>();
        }
    }

    public void SetDate(RelicInfo info)
    {
        // Nothing is written unless all four widgets are assigned.
        if (pic != null && notGet != null && activeProp != null && relicName != null)
        {
            relicName.text = info.Name;

            notGet.SetActive(false);
          
            pic.spriteName = info.RelicIconName;

            if (info.ServerHasGot)
            {
                activeProp.gameObject.SetActive(true);

                for (int i = 0; i < info.actProp.Count; i++)
                {
                    // The value grows linearly with the level from relicMng, e.g. base 10, growth
                    // 2 and level 3 give "+16".
                    activeProp.text = (ConfigMng.Instance.GetAttributeTypeName(info.actProp[i].tag) + "+" + (info.actProp[i].baseValue + info.actProp[i].growsValue * GameCenter.relicMng.RubbishSwordLev).ToString());
                }
            }
            else
            {
                activeProp.gameObject.SetActive(false);
                notGet.SetActive(true);

            }

        }
    }
}
