/*
 * Declares the three-field BubbleRef row and a table asset holding these rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class BubbleRef
{
	public int id;
	public int time;
	public string content;
}
public class BubbleRefTable : AssetTable
{
    public List<BubbleRef> infoList = new List<BubbleRef>();
}
