/*
 * Declares the BigMapRef row of a mapName string and six integers, plus its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class BigMapRef
{
	public int id;
	public string mapName;
	public int unlockType;
	public int unlockValue;
	public int teleportCastType;
	public int teleportCast;
	public int targetScene;
}
public class BigMapRefTable : AssetTable
{
    public List<BigMapRef> infoList = new List<BigMapRef>();
}
