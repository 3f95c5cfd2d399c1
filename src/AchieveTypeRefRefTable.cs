/*
 * Declares a three-field serializable AchieveTypeRef row and a table asset storing such rows in
 * order.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class AchieveTypeRef
{
	public int id;
	public string achieveTypeName;
	public int totalNum;
}
public class AchieveTypeRefTable : AssetTable
{
    public List<AchieveTypeRef> infoList = new List<AchieveTypeRef>();
}
