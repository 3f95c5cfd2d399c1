// Stand-in for the game's server (not the real server): the player's pets, feeding them and unlocking them with their items.
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        JsonArray Pets => (JsonArray)Player["pets"];

        partial void RegisterPets()
        {
            loginSends.Add(s => Send(s, "pt_pet_info_list_d701", new JsonObject { ["pets"] = Pets.DeepClone() }));
            handlers["pt_req_pet_feed_c702"] = FeedPet;
            handlers["pt_req_use_pet_item_c703"] = UsePetItem;
        }

        JsonObject Pet(int configId)
        {
            return Pets.Select(p => (JsonObject)p).FirstOrDefault(p => (int)p["config_id"] == configId);
        }

        /// <summary>An owned pet eats one of the food: each stat grows by the food's row; the power is the sum of the stats.</summary>
        void FeedPet(Session s, JsonObject req)
        {
            JsonObject pet = Pet((int)req["pet_type"]);
            JsonObject food = Row("PetGorwItemRefTable", "id", (int)req["food_id"]);
            if (pet == null || food == null || (int)pet["state"] == 0) return;
            // Every stat at its maximum (PetThingsRefTable, the page's maxTip): no feed, the food stays.
            JsonObject caps = Row("PetThingsRefTable", "id", (int)pet["config_id"]);
            string[] maxes = { "maxvalOne", "maxvalTwo", "maxvalThree", "maxvalFour" };
            if (caps != null && Enumerable.Range(0, 4).All(i => (int)pet["value" + (i + 1)] >= (int)caps[maxes[i]])) return;
            int itemId = (int)food["itemId"];
            if (!TakeItem(itemId, 1))
            {
                Tell(s, 12, (string)Row("EquipmentRefTable", "id", itemId)["name"]);
                return;
            }
            string[] adds = { "addvalOne", "addvalTwo", "addvalThree", "addvalFour" };
            int fighting = 0;
            for (int i = 0; i < 4; i++)
            {
                string key = "value" + (i + 1);
                pet[key] = (int)pet[key] + (int)food[adds[i]];
                fighting += (int)pet[key];
            }
            pet["fighting"] = fighting;
            Send(s, "pt_pet_info_d702", new JsonObject { ["pet"] = pet.DeepClone() });
            SendBag(s);
        }

        /// <summary>The pet whose item it is becomes active, for one of the item.</summary>
        void UsePetItem(Session s, JsonObject req)
        {
            int itemId = (int)req["item_id"];
            JsonObject row = Row("PetRefTable", "petItemId", itemId);
            JsonObject pet = row == null ? null : Pet((int)row["id"]);
            if (pet == null || (int)pet["state"] != 0 || !TakeItem(itemId, 1)) return;
            pet["state"] = 1;
            Send(s, "pt_pet_info_d702", new JsonObject { ["pet"] = pet.DeepClone() });
            SendBag(s);
        }
    }
}
