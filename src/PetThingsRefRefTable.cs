using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class PetThingsRef
{
	/// <summary>
	/// The pet's config id (PetRef.id).
	/// </summary>
	public int id;
	public int maxvalOne;
	public int maxvalTwo;
	public int maxvalThree;
	public int maxvalFour;
}
public class PetThingsRefTable : AssetTable
{
    public List<PetThingsRef> infoList = new List<PetThingsRef>();
}
