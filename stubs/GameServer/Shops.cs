// Stand-in for the game's server (not the real server): the malls, their lists with the player's buy
// counts, the paid and daily refresh, and purchases.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>Buy counts by StoreCellRef id, and each refreshing mall's next refresh time.</summary>
        JsonObject Mall => (JsonObject)Player["mall"];
        JsonObject BuyNum => (JsonObject)Mall["buy_num"];

        partial void RegisterShops()
        {
            handlers["pt_req_mall_refresh_c201"] = MallRefresh;
            handlers["pt_req_mall_buy_c202"] = MallBuy;
        }

        /// <summary>The mall's cells in table order; a cell's cell_id is its place from 1.</summary>
        static List<JsonObject> MallCells(int mall)
        {
            return Table("StoreCellRefTable").Select(r => (JsonObject)r).Where(r => (int)r["storeId"] == mall).ToList();
        }

        /// <summary>A refresh restocks the mall: its buy counts start again.</summary>
        void Restock(int mall)
        {
            foreach (JsonObject cell in MallCells(mall)) BuyNum.Remove(cell["id"].ToString());
        }

        /// <summary>A mall with a refresh cost refreshes itself at 0:00; the time of the next one, or 0.</summary>
        long NextRefresh(int mall, JsonObject store)
        {
            if ((int)store["refrshCost"] == 0) return 0;
            JsonObject next = (JsonObject)Mall["next_refresh"];
            string key = mall.ToString();
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (next[key] != null && (long)next[key] <= now) Restock(mall);
            if (next[key] == null || (long)next[key] <= now) next[key] = new DateTimeOffset(DateTime.Today.AddDays(1)).ToUnixTimeSeconds();
            return (long)next[key];
        }

        void SendMall(Session s, int mall)
        {
            JsonObject store = Row("StoreRefTable", "id", mall);
            List<JsonObject> cells = MallCells(mall);
            JsonArray list = new JsonArray();
            long next = NextRefresh(mall, store);
            for (int i = 0; i < cells.Count; i++)
            {
                JsonNode bought = BuyNum[cells[i]["id"].ToString()];
                list.Add(new JsonObject { ["cell_id"] = i + 1, ["config_id"] = (int)cells[i]["id"], ["buy_num"] = bought == null ? 0 : (int)bought });
            }
            Send(s, "pt_mall_info_d201", new JsonObject { ["mall_type"] = mall, ["auto_fresh_time"] = next, ["cells"] = list });
        }

        /// <summary>2007: the list; 2008: a refresh for the mall's cost in diamonds, then the list.</summary>
        void MallRefresh(Session s, JsonObject req)
        {
            int mall = (int)req["mall_type"];
            JsonObject store = Row("StoreRefTable", "id", mall);
            if (store == null) return;
            if ((int)req["code"] == 2008 && (int)store["refrshCost"] > 0)
            {
                if (!TakeItem(2, (int)store["refrshCost"]))
                {
                    Tell(s, 12, "元宝");
                    return;
                }
                Restock(mall);
                SendUsrInfo(s);
            }
            SendMall(s, mall);
        }

        /// <summary>Checks limit, rank, currency and bag; takes the cost (bind diamonds before diamonds), gives the items.</summary>
        void MallBuy(Session s, JsonObject req)
        {
            int mall = (int)req["mall_type"], num = (int)req["num"], place = (int)req["cell_id"];
            JsonObject store = Row("StoreRefTable", "id", mall);
            List<JsonObject> cells = MallCells(mall);
            if (store == null || num <= 0 || place < 1 || place > cells.Count) return;
            JsonObject cell = cells[place - 1];
            string key = cell["id"].ToString();
            int bought = BuyNum[key] == null ? 0 : (int)BuyNum[key];
            int limit = (int)cell["buyLimits"], level = (int)cell["authorityLevel"], authority = (int)cell["authorityType"];
            if (limit != 0 && bought + num > limit)
            {
                Tell(s, 124);
                return;
            }
            if (authority == 2 && level > (int)Player["vip"])
            {
                Tell(s, 205, level.ToString());
                return;
            }
            if (authority == 3 && level > (int)Player["military_lev"])
            {
                Tell(s, 206);
                return;
            }
            int costType = (int)cell["costType"];
            int cost = (int)cell["costNum"] * (int)cell["discountRate"] * (int)store["discountLimit"] / 10000 * num;
            if ((costType == 5 ? Count(5) + Count(2) : Count(costType)) < cost)
            {
                Tell(s, 12, (string)cell["costName"]);
                return;
            }
            int itemId = (int)cell["itemId"];
            int max = Math.Max(1, (int)Row("EquipmentRefTable", "id", itemId)["max_stack"]);
            int room = Items.Where(i => (int)i["id"] == itemId).Sum(i => max - (int)i["num"]);
            if (!Currencies.ContainsKey(itemId) && (num - room + max - 1) / max > FreeCells)
            {
                Tell(s, 18);
                return;
            }
            if (costType == 5)
            {
                int bind = Math.Min(cost, Count(5));
                TakeItem(5, bind);
                TakeItem(2, cost - bind);
            }
            else
            {
                TakeItem(costType, cost);
            }
            GiveItem(itemId, num);
            BuyNum[key] = bought + num;
            SendPlayer(s);
            SendMall(s, mall);
        }
    }
}
