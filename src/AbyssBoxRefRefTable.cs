/*
 * Declares a serializable row, whose sceneItemIdis list nests SceneItemIdProp pairs of scene item
 * ID and chances, and a table asset keeping the rows in infoList.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class AbyssBoxRef
{
	public int id;
	public string name;
	public int sceneId;
	public int cycle;
	public List<SceneItemIdProp> sceneItemIdis = new List<SceneItemIdProp>();
	public List<int> rewardList = new List<int>();
}

[System.Serializable]
public class SceneItemIdProp
{
	public int sceneItemID;
	public int chances;
}

public class AbyssBoxRefTable : AssetTable
{
    public List<AbyssBoxRef> infoList = new List<AbyssBoxRef>();
}
