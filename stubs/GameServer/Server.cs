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
            Commands["hp"] = args => { Player["hp"] = int.Parse(args[0]); Broadcast("pt_usr_hp_d102", new JsonObject { ["hp"] = (int)Player["hp"], ["max_hp"] = (int)Player["max_hp"] }); };
        }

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

        /// <summary>A console command such as "hp 300"; returns false for an unknown one.</summary>
        public bool Command(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || !Commands.TryGetValue(words[0], out Action<string[]> command)) return false;
            lock (this) command(words.Skip(1).ToArray());
            return true;
        }

        public void Send(Session s, string pt, JsonNode data)
        {
            string line = new JsonObject { ["pt"] = pt, ["data"] = data.DeepClone() }.ToJsonString();
            lock (s)
            {
                try { s.Writer.WriteLine(line); } catch (IOException) { } catch (ObjectDisposedException) { }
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
                    }
                    new Thread(() => Read(s)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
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
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            lock (this) sessions.Remove(s);
        }

        /// <summary>Diamonds for gold at the BuyGoldRef row of the next purchase.</summary>
        void BuyGold(Session s, JsonObject req)
        {
            int times = (int)Player["buy_gold_times"];
            JsonObject row = Row("BuyGoldRefTable", "id", times + 1);
            if (row == null) return;
            int cost = (int)row["diamondCost"];
            if ((int)Player["diamond"] < cost)
            {
                Tell(s, 12, "钻石");
                return;
            }
            Player["diamond"] = (int)Player["diamond"] - cost;
            Player["gold"] = (int)Player["gold"] + (int)row["goldReward"];
            Player["buy_gold_times"] = times + 1;
            SendUsrInfo(s);
            Send(s, "pt_buy_gold_d104", new JsonObject { ["times"] = times + 1 });
        }
    }
}
