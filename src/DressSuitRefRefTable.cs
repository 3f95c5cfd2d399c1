/*
 * Declares the DressSuitRef row, whose prop list uses TitlesProp from the dress config file, and a
 * table asset holding the rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DressSuitRef
{
	public int id;
	public string dressName;
	public int prof;
	public List<TitlesProp> prop = new List<TitlesProp>();
	public int dressId;
	public int mountid;
	public int petId;
	public int gs;
}
public class DressSuitRefTable : AssetTable
{
    public List<DressSuitRef> infoList = new List<DressSuitRef>();
}
