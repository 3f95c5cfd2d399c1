/*
 * Declares the AttributeTypeRef row, with weight and index integers beside two strings, and its
 * table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class AttributeTypeRef
{
	public int id;
	public string stats;
	public string explain;
	public int propType;
	public int weight;
	public int index;
}
public class AttributeTypeRefTable : AssetTable
{
    public List<AttributeTypeRef> infoList = new List<AttributeTypeRef>();
}
