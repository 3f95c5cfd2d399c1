// Stand-in for the game's server (not the real server): the console program around Server.
using System;
using System.IO;
using System.Text.Json.Nodes;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            JsonNode setting = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Config", "ServerSetting.json")));
            Server server = new Server();
            server.Start(args.Length > 0 ? int.Parse(args[0]) : (int)setting["port"]);
            Console.WriteLine("GameServer on 127.0.0.1:" + server.Port + "; commands: " + string.Join(", ", server.Commands.Keys) + ", quit");
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length > 0 && !server.Command(line)) Console.WriteLine("unknown command");
            }
            server.Stop();
        }
    }
}
