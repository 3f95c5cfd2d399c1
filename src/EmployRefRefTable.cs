/*
 * Declares the EmployRef row of seven integers and a table asset holding such rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class EmployRef
{
	public int id;
	public int monsterId;
	public int type;
	public int SceneID;
	public int employmentItem;
	public int employmentquantity;
	public int npcId;
}
public class EmployRefTable : AssetTable
{
    public List<EmployRef> infoList = new List<EmployRef>();
}
