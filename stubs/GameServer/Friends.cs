// Stand-in for the game's server (not the real server): friends, recent encounters, praises and the blacklist.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public partial class Server
    {
        JsonObject Friends => (JsonObject)Player["friends"];
        JsonArray FriendNames => (JsonArray)Friends["friends"];
        JsonArray History => (JsonArray)Friends["history"];

        partial void RegisterFriends()
        {
            handlers["pt_req_friend_action_c603"] = (s, req) =>
            {
                // AskForHistoryAdd: every encounter the rows offer to add (not an enemy) becomes a friend.
                if ((int)req["action_type"] != 0) return;
                foreach (JsonNode h in History.Where(h => (int)h["state"] != 2)) AddFriend((string)h["name"]);
                SendFriends(s);
            };
            handlers["pt_req_add_friend_c604"] = (s, req) => { AddFriend((string)req["name"]); SendFriends(s); };
            handlers["pt_req_praise_c605"] = (s, req) =>
            {
                JsonArray praised = (JsonArray)Friends["praised"];
                string name = (string)req["name"];
                if (!praised.Any(p => (string)p == name)) praised.Add(name);
                SendFriends(s);
            };
            // An encounter in the world: meet NAME STATE (0 add-friends, 1 praise, 2 enemy), now.
            Commands["meet"] = args =>
            {
                int state = int.Parse(args[1]); // a mistyped line changes nothing
                JsonNode old = History.FirstOrDefault(h => (string)h["name"] == args[0]);
                if (old != null) History.Remove(old);
                History.Add(new JsonObject { ["name"] = args[0], ["time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm"), ["state"] = state });
                foreach (Session s in sessions.ToArray()) SendHistory(s);
            };
            loginSends.Add(s => { SendFriends(s); SendHistory(s); });
        }

        void AddFriend(string name)
        {
            if (!FriendNames.Any(f => (string)f == name)) FriendNames.Add(name);
        }

        /// <summary>Friends with whether each is online (in the world's online list), praised names, blacklist.</summary>
        void SendFriends(Session s)
        {
            JsonArray online = (JsonArray)Friends["online"];
            JsonArray list = new JsonArray(FriendNames.Select(f => (JsonNode)new JsonObject { ["name"] = (string)f, ["online"] = online.Any(o => (string)o == (string)f) }).ToArray());
            Send(s, "pt_friends_info_d601", new JsonObject { ["friends"] = list, ["praised"] = Friends["praised"].DeepClone(), ["blacklist"] = Friends["blacklist"].DeepClone() });
        }

        void SendHistory(Session s)
        {
            Send(s, "pt_history_info_d602", new JsonObject { ["history"] = History.DeepClone() });
        }
    }
}
