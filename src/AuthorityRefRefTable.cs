/*
 * Declares the AuthorityRef row, an id, a position string and fifteen further integer fields, and
 * a table asset listing those rows in infoList.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class AuthorityRef
{
	public int id;
	public string position;
	public int invitation;
	public int development;
	public int kickOut;
	public int approval;
	public int dissolution;
	public int openRaid;
	public int quit;
	public int president;
	public int vicePresident;
	public int elders;
	public int member;
	public int downElders;
	public int donate;
	public int technologyAddition;
	public int notice;
}
public class AuthorityRefTable : AssetTable
{
    public List<AuthorityRef> infoList = new List<AuthorityRef>();
}
