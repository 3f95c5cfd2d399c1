using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class SourceRef
{
	public int id;
	public string sourceName;
	/// <summary>
	/// The system (SysOpenRef id) the source belongs to.
	/// </summary>
	public int sysId;
	public string pic;
	public GUIType guiType;
	public SubGUIType subWndType;
}
public class SourceRefTable : AssetTable
{
    public List<SourceRef> infoList = new List<SourceRef>();
}
