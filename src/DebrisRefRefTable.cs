/*
 * Declares the DebrisRef row of four integers keyed by debrisId, and its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DebrisRef
{
	public int debrisId;
	public int debrisItemId;
	public int targetItemId;
	public int debrisNum;
}
public class DebrisRefTable : AssetTable
{
    public List<DebrisRef> infoList = new List<DebrisRef>();
}
