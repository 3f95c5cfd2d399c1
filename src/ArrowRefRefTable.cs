/*
 * Declares the ArrowRef row and its table asset. The row is keyed by arrowId rather than id, mixes
 * integer and float fields with three resource strings, and has ImpactArea and ArrowFlyType enum
 * fields.
 */
using System.Collections.Generic;
using UnityEngine;
// Auto Generated Code
[System.Serializable]
public class ArrowRef
{
	public int arrowId;
	public string name;
	public int speed;
	public int add_speed;
	public int targetNum;
	public int maxEffect;
	public int oneMaxEffect;
	public int perTime;
	public int max_dis;
	public string effect_res;
	public string soundArrowRes;
	public string finisheffect;
	public int player;
	public int min_dis;
	public float arrowFlyHeight;
	public ImpactArea impactArea;
	public ArrowFlyType arrowFlyType;
	public List<float> areaParaList = new List<float>();
}
public class ArrowRefTable : AssetTable
{
    public List<ArrowRef> infoList = new List<ArrowRef>();
}
