// Stand-in for the game's server (not the real server): the move-sand hauling quests, the world map
// flights, the random chest draws and the bag expansion for them.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        JsonObject MoveSandUsed => (JsonObject)Player["world"]["move_sand_used"];

        partial void RegisterWorld()
        {
            handlers["pt_req_move_sand_data_c901"] = (s, req) => SendMoveSand(s);
            // Accepting an NPC's hauling task counts one of its uses.
            handlers["pt_req_accept_task_c902"] = (s, req) =>
            {
                JsonObject row = Table("MoveSandRefTable").Select(r => (JsonObject)r).FirstOrDefault(r => (int)r["taskId"] == (int)req["task_id"]);
                if (row == null) return;
                string npc = ((int)row["id"]).ToString();
                int used = MoveSandUsed[npc] == null ? 0 : (int)MoveSandUsed[npc];
                if (used >= (int)row["times"]) return;
                MoveSandUsed[npc] = used + 1;
                SendMoveSand(s);
            };
            // The spots whose unlock level (unlockType 1) the player has reached.
            handlers["pt_req_large_map_c903"] = (s, req) =>
            {
                JsonArray spots = new JsonArray(Table("BigMapRefTable").Where(r => (int)Player["lev"] >= (int)r["unlockValue"]).Select(r => (JsonNode)(int)r["id"]).ToArray());
                Send(s, "pt_large_map_d903", new JsonObject { ["map_list"] = spots });
            };
            handlers["pt_req_fly_map_c904"] = (s, req) =>
            {
                JsonObject row = Row("BigMapRefTable", "id", (int)req["map_id"]);
                if (row == null || (int)Player["lev"] < (int)row["unlockValue"]) return;
                Player["scene_id"] = (int)row["targetScene"];
                SendPlayer(s);
            };
            handlers["pt_req_select_chest_c905"] = SelectChest;
            handlers["pt_req_expand_bag_c906"] = (s, req) =>
            {
                Player["bag_size"] = (int)Player["bag_size"] + 10;
                SendPlayer(s);
            };
        }

        void SendMoveSand(Session s)
        {
            JsonArray list = new JsonArray();
            foreach (JsonObject row in Table("MoveSandRefTable").Cast<JsonObject>())
            {
                JsonNode used = MoveSandUsed[((int)row["id"]).ToString()];
                list.Add(new JsonObject { ["npc_id"] = (int)row["id"], ["times"] = (int)row["times"], ["has_times"] = used == null ? 0 : (int)used, ["task_id"] = (int)row["taskId"], ["task_step"] = (int)row["taskStep"] });
            }
            Send(s, "pt_move_sand_data_d901", new JsonObject { ["list"] = list });
        }

        /// <summary>A draw pays its price in its open item, then gives one random item of each of its boxes.</summary>
        void SelectChest(Session s, JsonObject req)
        {
            JsonObject row = Row("DrawRefTable", "id", (int)req["draw_id"]);
            if (row == null) return;
            bool ten = (int)req["times"] == 10;
            int payItem = (int)row["openType"];
            if (!TakeItem(payItem, (int)row[ten ? "tenPrice" : "openPrice"]))
            {
                Tell(s, 12, (string)Row("EquipmentRefTable", "id", payItem)["name"]);
                return;
            }
            JsonArray boxes = ten ? (JsonArray)row["tenDrawBoxId"] : new JsonArray((int)row["boxId"]);
            foreach (JsonNode box in boxes)
            {
                JsonObject[] drops = Table("DropContentRefTable").Cast<JsonObject>().Where(d => (int)d["dropContentId"] == (int)box).ToArray();
                JsonObject drop = drops[Random.Shared.Next(drops.Length)];
                GiveItem((int)drop["rewardItemId"], (int)drop["rewardNum"]);
            }
            SendPlayer(s);
        }
    }
}
