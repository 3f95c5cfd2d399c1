/*
 * Declares the ArcheologyPointRef row, including a float enemyRate and a Unity Vector3 coordinate,
 * and a table asset holding such rows.
 */
using System.Collections.Generic;
using UnityEngine;
// Auto Generated Code
[System.Serializable]
public class ArcheologyPointRef
{
	public int id;
	public int lv;
	public int sceneId;
	public int rewardBoxId;
	public float enemyRate;
	public Vector3 coordinate;
	public List<int> enemyGroupList = new List<int>();
	

}
public class ArcheologyPointRefTable : AssetTable
{
    public List<ArcheologyPointRef> infoList = new List<ArcheologyPointRef>();
}
