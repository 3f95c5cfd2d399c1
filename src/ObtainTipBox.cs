/*
 * Lists sources as reusable ObtainObject rows under a grid, and hides itself when closed or when a
 * row's navigation goes through. Rows are cloned from a template and reused across calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObtainTipBox : MonoBehaviour
{
    public GameObject closeBtn;
    public ObtainObject obtainSingle;
    public UIGrid grid;
    private List<ObtainObject> obtainList = new List<ObtainObject>();

    void Awake()
    {
        if (closeBtn != null)
            UIEventListener.Get(closeBtn).onClick = CloseThis;
    }

    public void FillSourceList(List<SourceRef> sourceRefList)
    {
        // Every pooled row is hidden first, so rows past the new list's length stay hidden; for
        // example, 5 pooled rows and 3 sources leave rows 3 and 4 inactive.
        for (int i = 0; i < obtainList.Count; i++)
        {
            obtainList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < sourceRefList.Count; i++)
        {
            // A row is cloned only when the pool is shorter than the list, so the pool never
            // shrinks.
            if (obtainList.Count <= i)
            {
                GameObject item = Instantiate(obtainSingle.gameObject) as GameObject;
                item.SetActive(true);
                ObtainObject box = item.GetComponent<ObtainObject>();
                item.transform.parent = grid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                obtainList.Add(box);
            }

            obtainList[i].gameObject.SetActive(true);
            obtainList[i].FillSource(sourceRefList[i]);

            // Removing the handler before adding it keeps exactly one CloseThis subscription on
            // reused rows.
            obtainList[i].OnClick -= CloseThis;
            obtainList[i].OnClick += CloseThis;
        }

        grid.repositionNow = true;
    }

    protected void CloseThis(GameObject obj)
    {
        gameObject.SetActive(false);
    }
}
