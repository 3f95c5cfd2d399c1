// Small replacement of the NGUI UI library (not NGUI's code): EventDelegate, a serializable callback (delegate or target + method name) and list helpers.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [NonSerialized] Callback mCallback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { Set(call); }

    public bool isValid
    {
        get { return mCallback != null || ((object)mTarget != null && mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
    }

    void Set(Callback call)
    {
        mCallback = call;
        if (call != null)
        {
            mTarget = call.Target as MonoBehaviour;
            mMethodName = call.Method.Name;
        }
    }

    // Runs the callback; returns true when something was called.
    public bool Execute()
    {
        if (mCallback != null) { mCallback(); return true; }
        if ((object)mTarget == null || mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
        MonoBehaviour obj = mTarget;
        MethodInfo m = FindMethod(obj.GetType(), mMethodName);
        if (m == null)
        {
            // A prefab path names an object; look for the method on its other scripts too.
            foreach (MonoBehaviour mb in mTarget.GetComponents<MonoBehaviour>())
            {
                m = FindMethod(mb.GetType(), mMethodName);
                if (m != null) { obj = mb; break; }
            }
        }
        if (m == null)
        {
            Debug.LogWarning("EventDelegate: no method " + mMethodName + "() on " + mTarget.GetType().Name);
            return false;
        }
        try { m.Invoke(obj, null); }
        catch (TargetInvocationException e) when (e.InnerException != null)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        return true;
    }

    /// <summary>
    /// Only methods with no parameters are matched here; NGUI's EventDelegate can also call methods
    /// that take parameters.
    /// </summary>
    static MethodInfo FindMethod(Type t, string name)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (; t != null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(flags))
                if (m.Name == name && m.GetParameters().Length == 0) return m;
        }
        return null;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        if (obj is Callback cb) return mCallback != null && mCallback.Equals(cb);
        if (obj is EventDelegate d)
        {
            if (ReferenceEquals(d, this)) return true;
            if (mCallback != null || d.mCallback != null) return mCallback != null && mCallback.Equals(d.mCallback);
            return ReferenceEquals(mTarget, d.mTarget) && mMethodName == d.mMethodName;
        }
        return false;
    }

    public override int GetHashCode() { return mMethodName == null ? 0 : mMethodName.GetHashCode(); }

    /// <summary>
    /// Every delegate stays in the list here; NGUI's EventDelegate also has one-shot delegates that
    /// Execute removes after they run.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray())
            if (d != null) d.Execute();
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null || callback == null) return null;
        foreach (EventDelegate d in list)
            if (d != null && d.Equals(callback)) return d;
        EventDelegate ed = new EventDelegate(callback);
        list.Add(ed);
        return ed;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
        }
        return false;
    }
}
