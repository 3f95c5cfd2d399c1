// Stand-in for the game's server (not the real server): the main player's worn equipment (set pieces, the badge).
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        partial void RegisterEquips()
        {
            loginSends.Add(SendEquips);
            // equip ID: the player puts that item on, in place of what its slot held.
            Commands["equip"] = args =>
            {
                JsonObject row = Row("EquipmentRefTable", "id", int.Parse(args[0]));
                if (row == null) return;
                JsonArray equips = (JsonArray)Player["equips"];
                foreach (JsonNode worn in equips.Where(e => (int)Row("EquipmentRefTable", "id", (int)e)["slot"] == (int)row["slot"]).ToArray()) equips.Remove(worn);
                equips.Add((int)row["id"]);
                foreach (Session s in sessions.ToArray()) SendEquips(s);
            };
        }

        void SendEquips(Session s)
        {
            Send(s, "pt_equip_info_d1001", new JsonObject { ["equips"] = Player["equips"].DeepClone() });
        }
    }
}
