/*
 * Declares the ChargeFirstRef row, a des string with integer fields including three separate
 * showWeapon fields, and its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class ChargeFirstRef
{
	public int id;
	public string des;
	public int dropContentId;
	public int showEntourage;
	public int showWeaponWarrior;
	public int showWeaponKnight;
	public int showWeaponWizard;
}
public class ChargeFirstRefTable : AssetTable
{
    public List<ChargeFirstRef> infoList = new List<ChargeFirstRef>();
}
