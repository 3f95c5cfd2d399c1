using System.Collections.Generic;

/// <summary>
/// The game's untyped map (int or string keys), enumerated in the order of insertion; a missing key
/// reads as null, and callers cast the values they read.
/// </summary>
public class FDictionary : Dictionary<object, object>
{
    public new object this[object key]
    {
        get
        {
            object value;
            TryGetValue(key, out value);
            return value;
        }
        set { base[key] = value; }
    }
}
