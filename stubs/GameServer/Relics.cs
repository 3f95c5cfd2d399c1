// Stand-in for the game's server (not the real server): the player's relics, sent on connect, and claiming one with its fragments.
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        JsonObject Relics => (JsonObject)Player["relics"];

        partial void RegisterRelics()
        {
            loginSends.Add(s => Send(s, "pt_relic_info_d801", Relics));
            handlers["pt_req_get_relic_c802"] = GetRelic;
        }

        /// <summary>Claims a relic not owned yet once its fragments reach the RelicRef's needNum; they are used up.</summary>
        void GetRelic(Session s, JsonObject req)
        {
            int id = (int)req["id"];
            JsonObject relic = (JsonObject)((JsonArray)Relics["relics"]).FirstOrDefault(r => (int)r["id"] == id);
            JsonObject row = Row("RelicRefTable", "id", id);
            if (relic == null || row == null || (bool)relic["has_got"]) return;
            int need = (int)row["needNum"];
            if ((int)relic["debris"] < need)
            {
                Tell(s, 12, "碎片");
                return;
            }
            relic["has_got"] = true;
            relic["lev"] = 1;
            relic["debris"] = (int)relic["debris"] - need;
            Send(s, "pt_get_relic_d802", new JsonObject { ["relic"] = relic.DeepClone() });
        }
    }
}
