/*
 * Declares the DropContentRef row, with a profNeededList that starts empty, and a table asset
 * storing such rows in infoList.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DropContentRef
{
	public int id;
	public int dropContentId;
	public int rewardItemId;
	public int rewardNum;
	public int bindType;
	public List<int> profNeededList = new List<int>();
}
public class DropContentRefTable : AssetTable
{
    public List<DropContentRef> infoList = new List<DropContentRef>();
}
