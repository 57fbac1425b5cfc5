// Stand-in for the GameSparks SDK and the game's server, which can't be had here. It answers every
// request as a reachable server would and writes what it receives to the console; with unreachable
// set, every request fails as with no connection.
using System;

namespace GameSparks.RT {

    public class GSResponse {
        public bool HasErrors;
    }

    public static class GSServer {
        public static bool unreachable = false;

        public static GSResponse Send(string request, string data) {
            if (unreachable) {
                return new GSResponse { HasErrors = true };
            }
            Console.WriteLine("GameSparks received " + request + ": " + data);
            return new GSResponse { HasErrors = false };
        }
    }
}
