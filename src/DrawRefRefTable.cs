/*
 * Declares the DrawRef row and its table asset. Beside its integers and a bool canHalfPrice, the
 * row holds seven integer lists, tenDrawBoxId, SpecialDraw, boxIdList, firstTimeBoxIdList,
 * desList, expensiveList and showidList, each created empty.
 */
using System;
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DrawRef
{
	public int id;
	public string name;
	public int openType;
	public int openPrice;
	public int boxId;
	public List<int> tenDrawBoxId = new List<int>();
	public int tenPrice;
	public int freeInterval;
	public bool canHalfPrice;
	public List<int> SpecialDraw = new List<int>();
	public int specialDrop;
	public List<int> boxIdList = new List<int>();
	public List<int> firstTimeBoxIdList = new List<int>();
	public List<int> desList = new List<int>();
	public List<int> expensiveList = new List<int>();
	public int dropTimes;
	public List<int> showidList = new List<int>();
}
public class DrawRefTable : AssetTable
{
    public List<DrawRef> infoList = new List<DrawRef>();
}
