/*
 * Declares the DiamondRef row and its table asset; the row mixes two strings, an
 * upgradeQuantityList that starts empty, many integers and a float upgrade, with PropertyValue and
 * ItemNum capitalized.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DiamondRef
{
	public int id;
	public string diamonName;
	public List<int> upgradeQuantityList = new List<int>();
	public string picture;
	public int diamondPosition;
	public int order;
	public int openItem;
	public int upgradeLimit;
	public int property;
	public int PropertyValue;
	public int growth;
	public int gs;
	public int openLev;
	public int ItemNum;
	public float upgrade;
}
public class DiamondRefTable : AssetTable
{
    public List<DiamondRef> infoList = new List<DiamondRef>();
}
