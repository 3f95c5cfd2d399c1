/*
 * Declares EntourageRef and EntourageTalkRef, each with its own table asset, plus EntourageProp,
 * which pairs an ActorPropertyTag tag with growsValue and is also used by AchieveLevelRef.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class EntourageRef
{
}
[System.Serializable]
public class EntourageTalkRef
{
}
public class EntourageRefTable : AssetTable
{
    public List<EntourageRef> infoList = new List<EntourageRef>();
}
[System.Serializable]
public class EntourageProp
{
	public ActorPropertyTag tag;
	public int growsValue;
}
public class EntourageTalkRefTable : AssetTable
{
    public List<EntourageTalkRef> infoList = new List<EntourageTalkRef>();
}
