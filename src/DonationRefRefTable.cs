/*
 * Declares the DonationRef row, five integers and a donationName string, and a table asset listing
 * such rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DonationRef
{
	public int id;
	public int donationItem;
	public int donationVal;
	public int guildResNum;
	public int number;
	public string donationName;
}
public class DonationRefTable : AssetTable
{
    public List<DonationRef> infoList = new List<DonationRef>();
}
