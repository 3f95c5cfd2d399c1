// Stand-in for the game's server (not the real server): one player's state in memory, loaded from
// StartState.json, answering the client's JSON-line requests from that state and Resources/Config.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public partial class Server
    {
        public JsonObject Player;
        public int Port { get; private set; }
        public readonly Dictionary<string, Action<string[]>> Commands = new Dictionary<string, Action<string[]>>();
        readonly Dictionary<string, Action<Session, JsonObject>> handlers = new Dictionary<string, Action<Session, JsonObject>>();
        readonly List<Session> sessions = new List<Session>();
        /// <summary>What each area sends on connect, after the main player's data and bag.</summary>
        readonly List<Action<Session>> loginSends = new List<Action<Session>>();
        TcpListener listener;

        public class Session
        {
            public TcpClient Client;
            public StreamWriter Writer;
        }

        public Server()
        {
            Player = (JsonObject)JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StartState.json")));
            handlers["pt_req_buy_gold_c104"] = BuyGold;
            RegisterShops();
            RegisterDungeons();
            RegisterBosses();
            RegisterGuild();
            RegisterFriends();
            RegisterPets();
            RegisterRelics();
            RegisterWorld();
            RegisterEquips();
            Commands["hp"] = args => { Player["hp"] = int.Parse(args[0]); Broadcast("pt_usr_hp_d102", new JsonObject { ["hp"] = (int)Player["hp"], ["max_hp"] = (int)Player["max_hp"] }); };
        }

        // Each area of the game registers its requests, console commands and login data in its own file.
        partial void RegisterShops();
        partial void RegisterDungeons();
        partial void RegisterBosses();
        partial void RegisterGuild();
        partial void RegisterFriends();
        partial void RegisterPets();
        partial void RegisterRelics();
        partial void RegisterWorld();
        partial void RegisterEquips();

        /// <summary>Listens on 127.0.0.1; port 0 takes a free one (see Port).</summary>
        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (this)
            {
                foreach (Session s in sessions) s.Client.Close();
                sessions.Clear();
            }
        }

        /// <summary>A console command such as "hp 300"; returns false for an unknown one. A mistyped one says so.</summary>
        public bool Command(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || !Commands.TryGetValue(words[0], out Action<string[]> command)) return false;
            try { lock (this) command(words.Skip(1).ToArray()); }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is OverflowException) { Console.WriteLine("bad arguments"); }
            return true;
        }

        public void Send(Session s, string pt, JsonNode data)
        {
            string line = new JsonObject { ["pt"] = pt, ["data"] = data.DeepClone() }.ToJsonString();
            lock (s)
            {
                try { s.Writer.WriteLine(line); } catch (Exception) { } // the player left
            }
        }

        public void Broadcast(string pt, JsonNode data)
        {
            foreach (Session s in sessions.ToArray()) Send(s, pt, data);
        }

        /// <summary>The rows of a config table, read from Resources/Config/&lt;table&gt;.json.</summary>
        public static JsonArray Table(string table)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Config", table + ".json");
            return (JsonArray)JsonNode.Parse(File.ReadAllText(path))["infoList"];
        }

        public static JsonObject Row(string table, string key, int value)
        {
            return Table(table).Select(r => (JsonObject)r).FirstOrDefault(r => (int)r[key] == value);
        }

        void SendUsrInfo(Session s)
        {
            Send(s, "pt_usr_info_d101", Player);
        }

        /// <summary>Item id of each currency (the client's InventoryMng has the same) and its state field.</summary>
        public static readonly Dictionary<int, string> Currencies = new Dictionary<int, string>
        {
            { 1, "gold" }, { 2, "diamond" }, { 5, "bind_diamond" }, { 13, "hornor" }, { 18, "emblem" }, { 20, "guild_seal" },
        };

        void SendBag(Session s)
        {
            Send(s, "pt_bag_info_d105", new JsonObject { ["bag_size"] = Player["bag_size"].DeepClone(), ["items"] = Player["items"].DeepClone() });
        }

        JsonArray Items => (JsonArray)Player["items"];

        /// <summary>How many of that item the player has (a currency's amount, or the bag's stacks).</summary>
        public int Count(int id)
        {
            if (Currencies.TryGetValue(id, out string field)) return (int)Player[field];
            return Items.Where(i => (int)i["id"] == id).Sum(i => (int)i["num"]);
        }

        /// <summary>Adds to a currency, or to the bag in stacks of the item's max_stack.</summary>
        public void GiveItem(int id, int num)
        {
            if (Currencies.TryGetValue(id, out string field)) { Player[field] = (int)Player[field] + num; return; }
            JsonObject row = Row("EquipmentRefTable", "id", id);
            int max = row == null ? 1 : Math.Max(1, (int)row["max_stack"]);
            foreach (JsonNode stack in Items.Where(i => (int)i["id"] == id))
            {
                int add = Math.Min(num, max - (int)stack["num"]);
                stack["num"] = (int)stack["num"] + add;
                num -= add;
            }
            for (; num > 0; num -= max) Items.Add(new JsonObject { ["id"] = id, ["num"] = Math.Min(num, max) });
        }

        /// <summary>Takes that many, or nothing when the player has fewer; false then.</summary>
        public bool TakeItem(int id, int num)
        {
            if (Count(id) < num) return false;
            if (Currencies.TryGetValue(id, out string field)) { Player[field] = (int)Player[field] - num; return true; }
            foreach (JsonNode stack in Items.Where(i => (int)i["id"] == id).ToArray())
            {
                int take = Math.Min(num, (int)stack["num"]);
                stack["num"] = (int)stack["num"] - take;
                num -= take;
                if ((int)stack["num"] == 0) Items.Remove(stack);
            }
            return true;
        }

        /// <summary>Free bag cells.</summary>
        public int FreeCells => (int)Player["bag_size"] - Items.Count;

        /// <summary>The main player's data and bag again, after a change.</summary>
        public void SendPlayer(Session s)
        {
            SendUsrInfo(s);
            SendBag(s);
        }

        void Tell(Session s, int msgId, params string[] args)
        {
            Send(s, "pt_client_msg_d103", new JsonObject { ["msg_id"] = msgId, ["args"] = new JsonArray(args.Select(a => (JsonNode)a).ToArray()) });
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Session s = new Session { Client = client, Writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true } };
                    lock (this)
                    {
                        sessions.Add(s);
                        SendUsrInfo(s);
                        SendBag(s);
                        foreach (Action<Session> send in loginSends) send(s);
                    }
                    new Thread(() => Read(s)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { } // stopped
        }

        void Read(Session s)
        {
            try
            {
                StreamReader reader = new StreamReader(s.Client.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    JsonObject msg = (JsonObject)JsonNode.Parse(line);
                    string pt = (string)msg["pt"];
                    lock (this)
                    {
                        if (handlers.TryGetValue(pt, out Action<Session, JsonObject> handler)) handler(s, (JsonObject)msg["data"]);
                        else Console.Error.WriteLine("GameServer: no handler for " + pt);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { } // the player left
            lock (this) sessions.Remove(s);
        }

        /// <summary>Diamonds for gold at the BuyGoldRef row of the next purchase.</summary>
        void BuyGold(Session s, JsonObject req)
        {
            int times = (int)Player["buy_gold_times"];
            JsonObject row = Row("BuyGoldRefTable", "id", times + 1);
            if (row == null) return;
            int cost = (int)row["diamondCost"];
            if (Count(2) < cost)
            {
                Tell(s, 12, (string)Row("EquipmentRefTable", "id", 2)["name"]);
                return;
            }
            TakeItem(2, cost);
            GiveItem(1, (int)row["goldReward"]);
            Player["buy_gold_times"] = times + 1;
            SendUsrInfo(s);
            Send(s, "pt_buy_gold_d104", new JsonObject { ["times"] = times + 1 });
        }
    }
}
