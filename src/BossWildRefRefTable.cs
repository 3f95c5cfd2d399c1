/*
 * Declares the BossWildRef row, with a BossType enum field and a rewardShow list that starts
 * empty, and its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class BossWildRef
{
	public int id;
	public string name;
	public string sceneName;
	public string des;
	public int distributionId;
	public int bossId;
	public BossType bossType;
	public List<int> rewardShow = new List<int>();
}
public class BossWildRefTable : AssetTable
{
    public List<BossWildRef> infoList = new List<BossWildRef>();
}
