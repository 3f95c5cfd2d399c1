using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class TextReplaceConfigRef
{
	public int id;
	/// <summary>
	/// #0#, #1#... take the numbers of the caller.
	/// </summary>
	public string textReplace;
}
public class TextReplaceConfigRefTable : AssetTable
{
    public List<TextReplaceConfigRef> infoList = new List<TextReplaceConfigRef>();
}
