/*
 * Declares the ChargeRef row and its table asset. It matches ChargeSwitchRef field for field, with
 * a CurrencyType enum and a fistChargePrize list, except for the extra trailing preview integer.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class ChargeRef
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
	public int preview;
}
public class ChargeRefTable : AssetTable
{
    public List<ChargeRef> infoList = new List<ChargeRef>();
}
