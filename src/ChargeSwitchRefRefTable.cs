/*
 * Declares the ChargeSwitchRef row and its table asset; its fields are those of ChargeRef without
 * preview, including the CurrencyType enum and the fistChargePrize list that starts empty.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class ChargeSwitchRef
{
	public int id;
	public string chargeName;
	public string namePic;
	public string titlePic;
	public string chargePic;
	public string titleLabel;
	public string titleLabelBefore;
	public int sort;
	public int chargeAmount;
	public int chargeDiamond;
	public int indexId;
	public int chargeChannel;
	public CurrencyType currencyType;
	public List<int> fistChargePrize = new List<int>();
}
public class ChargeSwitchRefTable : AssetTable
{
    public List<ChargeSwitchRef> infoList = new List<ChargeSwitchRef>();
}
