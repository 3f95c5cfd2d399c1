/*
 * Gathers components of type T from a transform and all its descendants into an array,
 * depth-first, with each parent before its children.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Helper
{
    private static void ProcessChild<T>(Transform _trans, ref List<T> _list) where T : Component
    {
        // GetComponent returns only the first T on each object, so at most one entry is added per
        // object.
        T typeComponent= _trans.GetComponent<T>();
        if (typeComponent != null)
        {
             _list.Add(typeComponent);
        }

        foreach(Transform _childTrans in _trans)
        {
            ProcessChild<T>(_childTrans, ref _list);
        }

    }

    public static T[] GetAllComponents<T> (Transform _trans)where T:Component
    {
        List<T> componentLst = new List<T>();
        ProcessChild<T>(_trans, ref componentLst);

        return componentLst.ToArray();
    }

}
