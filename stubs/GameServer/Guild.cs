// Stand-in for the game's server (not the real server): the guild dungeon call (agree, refuse, kick,
// quit) and the hero killer (monsters, progress, reloads) with the entourage list it asks for.
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        JsonObject GuildCall => (JsonObject)Player["guild_call"];
        JsonArray CallPlayers => (JsonArray)GuildCall["players"];
        JsonObject HeroKiller => (JsonObject)Player["hero_killer"];

        partial void RegisterGuild()
        {
            loginSends.Add(SendGuildCall);
            loginSends.Add(SendHeroKiller);
            handlers["pt_req_agree_guild_call_c501"] = (s, req) =>
            {
                JsonNode player = CallPlayer((ulong)req["uid"]);
                if (player == null) return;
                if ((int)req["agree"] == 1) player["state"] = true;
                else CallPlayers.Remove(player);
                SendGuildCall(s);
            };
            handlers["pt_req_refuse_guild_call_c502"] = (s, req) =>
            {
                CallPlayers.Remove(CallPlayer((ulong)req["uid"]));
                SendGuildCall(s);
            };
            handlers["pt_req_quit_guild_call_c503"] = (s, req) =>
            {
                CallPlayers.Remove(CallPlayer((ulong)Player["uid"]));
                SendGuildCall(s);
            };
            // A guild member applies to the call: call NAME (a plain member, waiting, on the next free uid), pushed as at login.
            Commands["call"] = args =>
            {
                if (!CallPlayers.Any(p => (string)p["name"] == args[0]))
                {
                    ulong uid = CallPlayers.Select(p => (ulong)p["uid"]).Append((ulong)Player["uid"]).Max() + 1;
                    CallPlayers.Add(new JsonObject { ["uid"] = uid, ["name"] = args[0], ["lev"] = 30, ["gs"] = 5000, ["prof"] = 1, ["state"] = false, ["post"] = 4 });
                }
                foreach (Session s in sessions.ToArray()) SendGuildCall(s);
            };
            handlers["pt_req_hero_killer_c505"] = (s, req) => SendHeroKiller(s);
            handlers["pt_req_hero_killer_reload_c506"] = (s, req) =>
            {
                int reloads = (int)HeroKiller["reload_times"];
                if (reloads > 0)
                {
                    HeroKiller["reload_times"] = reloads - 1;
                    HeroKiller["process"] = (int)HeroKiller["monsters"][0]["id"];
                }
                SendHeroKiller(s);
            };
            handlers["pt_req_entourage_list_c507"] = (s, req) =>
                Send(s, "pt_entourage_list_d507", new JsonObject { ["entourages"] = HeroKiller["entourages"].DeepClone() });
        }

        JsonNode CallPlayer(ulong uid)
        {
            return CallPlayers.FirstOrDefault(p => (ulong)p["uid"] == uid);
        }

        void SendGuildCall(Session s)
        {
            Send(s, "pt_guild_call_d504", GuildCall);
        }

        /// <summary>Monsters before the current one are beaten (state 1), the others not (0).</summary>
        void SendHeroKiller(Session s)
        {
            int process = (int)HeroKiller["process"];
            JsonArray monsters = new JsonArray(HeroKiller["monsters"].AsArray().Select(m => (JsonNode)new JsonObject
            {
                ["id"] = (int)m["id"],
                ["state"] = (int)m["id"] < process ? 1 : 0,
                ["head_icon"] = (string)m["head_icon"],
            }).ToArray());
            Send(s, "pt_hero_killer_info_d505", new JsonObject
            {
                ["process"] = process,
                ["challenge_times"] = HeroKiller["challenge_times"].DeepClone(),
                ["reload_times"] = HeroKiller["reload_times"].DeepClone(),
                ["monsters"] = monsters,
            });
        }
    }
}
