// Stand-in for the game's server (not the real server): the dungeons (progress, clear count,
// clear-count rewards), the dungeon match with its ready list, and the team the player is in.
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        JsonObject Dungeon => (JsonObject)Player["dungeon"];
        /// <summary>The match found (group id and ready names), null when there is none.</summary>
        JsonObject match;

        partial void RegisterDungeons()
        {
            handlers["pt_req_dungeon_info_c301"] = (s, req) => SendDungeonInfo(s);
            handlers["pt_req_dungeon_reward_list_c302"] = (s, req) => SendRewardList(s);
            handlers["pt_req_get_dungeon_reward_c303"] = GetDungeonReward;
            handlers["pt_req_dungeon_match_ready_c305"] = (s, req) =>
            {
                if (match == null) return;
                JsonArray ready = (JsonArray)match["ready_list"];
                if (!ready.Any(n => (string)n == (string)Player["name"])) ready.Add((string)Player["name"]);
                Broadcast("pt_dungeon_match_ready_d305", new JsonObject { ["ready_list"] = ready.DeepClone() });
            };
            handlers["pt_req_dungeon_match_cancel_c306"] = (s, req) =>
            {
                match = null;
                Broadcast("pt_dungeon_match_end_d306", new JsonObject());
            };
            // match GROUPID: a match found for that dungeon group, with the main player and the mates.
            Commands["match"] = args =>
            {
                int group = int.Parse(args[0]);
                if (Row("DungeonGroupRefTable", "id", group) == null) { System.Console.WriteLine("no dungeon group " + group); return; }
                match = new JsonObject { ["group_id"] = group, ["ready_list"] = new JsonArray() };
                JsonArray players = new JsonArray(new JsonObject { ["name"] = Player["name"].DeepClone(), ["lev"] = Player["lev"].DeepClone(), ["prof"] = Player["prof"].DeepClone() });
                foreach (JsonNode mate in (JsonArray)Dungeon["mates"]) players.Add(mate.DeepClone());
                Broadcast("pt_dungeon_match_d304", new JsonObject { ["group_id"] = group, ["players"] = players });
            };
            // team none|member|leader: the player leaves the team, or is in one as a member or as its leader.
            Commands["team"] = args =>
            {
                Dungeon["team"] = new JsonObject { ["in_team"] = args[0] != "none", ["is_leader"] = args[0] == "leader" };
                Broadcast("pt_team_info_d307", Dungeon["team"]);
            };
            loginSends.Add(s =>
            {
                SendDungeonInfo(s);
                SendRewardList(s);
                Send(s, "pt_team_info_d307", Dungeon["team"]);
            });
        }

        void SendDungeonInfo(Session s)
        {
            Send(s, "pt_dungeon_info_d301", new JsonObject { ["pass_id"] = Dungeon["pass_id"].DeepClone(), ["dungeon_times"] = Dungeon["times"].DeepClone() });
        }

        void SendRewardList(Session s)
        {
            Send(s, "pt_dungeon_reward_list_d302", new JsonObject { ["reward_list"] = Dungeon["rewards"].DeepClone() });
        }

        /// <summary>A clear-count reward, once the clear count reaches its time and if not yet claimed.</summary>
        void GetDungeonReward(Session s, JsonObject req)
        {
            JsonObject row = Row("DungenrewardRefTable", "id", (int)req["id"]);
            JsonArray claimed = (JsonArray)Dungeon["rewards"];
            if (row == null || (int)Dungeon["times"] < (int)row["time"] || claimed.Any(n => (int)n == (int)row["id"])) return;
            GiveItem((int)row["itemid"], (int)row["itemnum"]);
            claimed.Add((int)row["id"]);
            SendPlayer(s);
            SendRewardList(s);
        }
    }
}
