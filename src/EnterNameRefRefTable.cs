/*
 * Declares the EnterNameRef row, an id with male, female and prefix strings, and its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class EnterNameRef
{
	public int id;
	public string male;
	public string female;
	public string prefix;
}
public class EnterNameRefTable : AssetTable
{
    public List<EnterNameRef> infoList = new List<EnterNameRef>();
}
