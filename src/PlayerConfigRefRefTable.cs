using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class PlayerConfig
{
	/// <summary>
	/// The profession.
	/// </summary>
	public int id;
	public string name;
	public string res_head_Icon;
}
public class PlayerConfigTable : AssetTable
{
    public List<PlayerConfig> infoList = new List<PlayerConfig>();
}
