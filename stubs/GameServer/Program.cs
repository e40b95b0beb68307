// Stand-in for the game's server: the start of the console program. Listens on 127.0.0.1 at the
// port given as first argument, or in GAME_SERVER_PORT, or 8090.
using System;
using System.Threading;

namespace GameServerStandIn
{
    public class Program
    {
        public static int Main(string[] args)
        {
            int port = 8090;
            string setting = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            if (!string.IsNullOrEmpty(setting) && !int.TryParse(setting, out port))
            {
                Console.Error.WriteLine("usage: GameServer [port]");
                return 2;
            }
            using (GameServer server = new GameServer(port))
            {
                server.Start();
                Console.WriteLine("game server stand-in listening on " + server.BaseUrl);
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
                stop.WaitOne();
            }
            return 0;
        }
    }
}
