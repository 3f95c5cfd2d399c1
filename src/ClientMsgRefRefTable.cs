using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class ClientMsgRef
{
	public int id;
	/// <summary>
	/// {0}, {1}... take the arguments of AddClientMsg.
	/// </summary>
	public string text;
	/// <summary>
	/// 1: a tip that fades; 2: a question box with OK and Cancel.
	/// </summary>
	public int type;
}
public class ClientMsgRefTable : AssetTable
{
    public List<ClientMsgRef> infoList = new List<ClientMsgRef>();
}
