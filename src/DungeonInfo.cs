/*
 * Wraps one server match-player record and exposes its name, level and profession read-only.
 */
using st.net.NetBase;

/// <summary>
/// A player of a dungeon match.
/// </summary>
public class DungeonInfo
{
    protected dungeon_match_player serverData;

    public DungeonInfo(dungeon_match_player data)
    {
        serverData = data;
    }

    public string MatchSuccPlayerName { get { return serverData.name; } }
    public int MatchSuccPlayerLev { get { return serverData.lev; } }
    public int MatchSuccPlayerProf { get { return serverData.prof; } }
}
