// Stand-in for the game's server (not the real server): field bosses (their states, the screened
// bosses, teleport) and the boss settlements typed at the console.
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        JsonObject WildBoss => (JsonObject)Player["wild_boss"];
        JsonArray Screened => (JsonArray)WildBoss["screened"];

        partial void RegisterBosses()
        {
            handlers["pt_req_boss_refresh_c401"] = (s, req) => Send(s, "pt_boss_info_d401", new JsonObject
            {
                ["bosses"] = new JsonArray(Table("BossWildRefTable").Select(b => (JsonNode)new JsonObject
                {
                    ["boss_id"] = (int)b["bossId"],
                    ["state"] = ((JsonArray)WildBoss["killed"]).Any(k => (int)k == (int)b["bossId"]) ? 0 : 1,
                }).ToArray()),
                ["screen_list"] = Screened.DeepClone(),
            });
            handlers["pt_req_screen_boss_c402"] = (s, req) =>
            {
                if (!Screened.Any(k => (int)k == (int)req["boss_id"])) Screened.Add((int)req["boss_id"]);
                Send(s, "pt_screen_boss_list_d402", new JsonObject { ["screen_list"] = Screened.DeepClone() });
            };
            handlers["pt_req_cancel_screen_boss_c403"] = (s, req) =>
            {
                foreach (JsonNode k in Screened.Where(k => (int)k == (int)req["boss_id"]).ToArray()) Screened.Remove(k);
                Send(s, "pt_screen_boss_list_d402", new JsonObject { ["screen_list"] = Screened.DeepClone() });
            };
            handlers["pt_req_trans_boss_c404"] = (s, req) =>
            {
                JsonObject boss = Row("BossWildRefTable", "bossId", (int)req["boss_id"]);
                if (boss != null) Tell(s, 465, (string)boss["sceneName"]);
            };
            Commands["bosswin"] = args => BossWin(args, false);
            Commands["guildbosswin"] = args => BossWin(args, true);
        }

        /// <summary>
        /// "bosswin BOSSID RANK DAMAGE": the boss is killed; its loot for the player's profession
        /// (DropContentRefTable rows of that boss) goes to the bag and the settlement is pushed.
        /// </summary>
        void BossWin(string[] args, bool guild)
        {
            int bossId = int.Parse(args[0]);
            int rank = args.Length > 1 ? int.Parse(args[1]) : 0, damage = args.Length > 2 ? int.Parse(args[2]) : 0;
            if (!guild) ((JsonArray)WildBoss["killed"]).Add(bossId);
            JsonArray items = new JsonArray();
            foreach (JsonNode drop in Table("DropContentRefTable").Where(d => (int)d["dropContentId"] == bossId))
            {
                JsonArray profs = (JsonArray)drop["profNeededList"];
                if (profs.Count > 0 && !profs.Any(p => (int)p == (int)Player["prof"])) continue;
                GiveItem((int)drop["rewardItemId"], (int)drop["rewardNum"]);
                items.Add(new JsonObject { ["id"] = (int)drop["rewardItemId"], ["num"] = (int)drop["rewardNum"] });
            }
            foreach (Session s in sessions.ToArray()) SendPlayer(s);
            Broadcast("pt_boss_settlement_d405", new JsonObject
            {
                ["boss_id"] = bossId,
                ["rank"] = rank,
                ["damage"] = damage,
                ["is_guild"] = guild,
                ["items"] = items,
            });
        }
    }
}
