using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class PetGorwItemRef
{
	public int id;
	/// <summary>
	/// The food item; one is eaten per feeding.
	/// </summary>
	public int itemId;
	/// <summary>
	/// What one feeding adds to each of the pet's four stats.
	/// </summary>
	public int addvalOne;
	public int addvalTwo;
	public int addvalThree;
	public int addvalFour;
}
public class PetGorwItemRefTable : AssetTable
{
    public List<PetGorwItemRef> infoList = new List<PetGorwItemRef>();
}
