using System.Collections.Generic;
using UnityEngine;
// Auto Generated Code
[System.Serializable]
public class PetRef
{
	public int id;
	/// <summary>
	/// The item that unlocks the pet; its icon is the pet's icon.
	/// </summary>
	public int petItemId;
	public string petName;
	public string petDes;
	/// <summary>
	/// Item ids of the model pieces, each shown in its item's slot.
	/// </summary>
	public List<int> petModelList = new List<int>();
	public string buffOneDes;
	public string buffTwoDes;
	public float baseMoveSpd;
	public string petBone;
	public string funAction;
	public float followRange;
	public float collectRange;
	public float idleTimes;
	public float paceSpeed;
	public Vector3 previewPostion;
	public float previewScale;
	public Vector3 previewRotation;
}
public class PetRefTable : AssetTable
{
    public List<PetRef> infoList = new List<PetRef>();
}
